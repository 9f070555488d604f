using UnityEngine;

public class TotalDiamond : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GetComponent<UILabel>() && GameManager.instance)
        {
            GetComponent<UILabel>().text = string.Empty + GameManager.instance.get_total_diamond();
        }
    }
}
