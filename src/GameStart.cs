using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 起動直後に呼ばれるスクリプ
/// </summary>
public class GameStart : MonoBehaviour {       

    // Use this for initialization
    void Start () {

        //バナー広告
        ADGUnitySDK.initADG();
    }

    // Update is called once per frame
    void Update () {
		
	}
          
}
