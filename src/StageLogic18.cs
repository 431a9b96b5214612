using UnityEngine;
using UnityEngine.EventSystems;

public class StageLogic18 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
