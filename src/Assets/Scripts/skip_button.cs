using UnityEngine;

public class skip_button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.instance)
        {
            if(GameManager.instance.get_is_in_cg())
            {
                if(GameManager.instance.get_can_skip())
                {
                    gameObject.SetActive(true);
                }
                else
                {
                    gameObject.SetActive(false);
                }
                
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
