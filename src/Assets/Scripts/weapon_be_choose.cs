using UnityEngine;

public class weapon_be_choose : MonoBehaviour
{
    // Start is called before the first frame update

    bool is_init = false;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!is_init)
        {
            if(MenuManager.instance)
            {
                is_init = true;
                MenuManager.instance.set_weapon_choose(gameObject);
            }
        }
    }
}
