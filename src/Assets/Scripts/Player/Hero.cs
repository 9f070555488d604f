/*
 * Moves a Spine-animated character back and forth along x between -4.3 and 4.3 and switches its
 * body clip between a looping walk and an AK aim pose from mouse or touch input. Each frame,
 * Update reads input into state and lets update_state apply any change to the animation. It then
 * flips the body and leg skeletons by screen zone, samples the gun bone for the getters, and
 * forces the run state when GameLogic reports that no game is running. Start registers the object
 * with GameManager and queues fix_self half a second later.
 */
using UnityEngine;

/// <summary>
/// 游戏里的主角
/// </summary> 
public class Hero : MonoBehaviour {

    /// <summary>
    /// 移动速度
    /// </summary>
    public float speed = 0.05f;
    /// <summary>
    /// 动作状态
    /// </summary>
    private int state;

    /// <summary>
    /// State last pushed to the animation; update_state restarts clips only when state differs from
    /// it. It starts at 0, which equals state_run, and Start sets state_shoot, so the first
    /// update_state plays aim_AK.
    /// </summary>
    private int last_state;

    /// <summary>
    /// 狂奔状态
    /// </summary>
    private const int state_run = 0;

    /// <summary>
    /// 射击状态
    /// </summary>
    private const int state_shoot = 1;

    /// <summary> 
    /// 拿着武器 
    /// </summary> 

    private const int state_hand_weapon = 2;

    /// <summary>
    /// 投掷
    /// </summary>
    private const int state_cast_weapon = 3;


    /// <summary>
    /// 位置方向
    /// </summary>
    private int dir;

    /// <summary>
    /// 向左边走
    /// </summary>
    private const int dir_left = 1;
    /// <summary>
    /// 向右边走
    /// </summary>
    private const int dir_right = 0;

    /// <summary>
    /// 是否发射子弹
    /// </summary>
    private bool is_fire;

    /// <summary>
    /// 动画
    /// </summary>
    private Spine.Unity.SkeletonAnimation hero_anim;
    /// <summary>
    /// 腿部动画
    /// </summary>
    private Spine.Unity.SkeletonAnimation hero_leg;

    /// <summary>
    /// 初始化数据
    /// </summary>
    private Vector3 init_pois;

    /// <summary>
    /// 武器位置 
    /// </summary>
    private Vector2 wea_pois = Vector2.zero;

    /// <summary> 
    /// 默认武器配置 
    /// </summary> 
    private int weapon_style;

    private const int weapon_ak = 1;
    private const int weapon_uzi = 2;
    private const int weapon_other = 3; 

    /// <summary> 
    /// 是否在射击 
    /// </summary> 
            private bool is_shoot;


    /// <summary>
    /// 上一个动画效果的方向 
    /// </summary>
    private int last_anim_dir;
    /// <summary>
    /// 当前动画方向
    /// </summary>
    private int anim_dir;
    /// <summary>
    /// 右边
    /// </summary>
    private const int anim_dir_right = 0;
    /// <summary>
    /// 左边
    /// </summary>
    private const int anim_dir_left = 1;

    /// <summary>
    /// When true, the next update_state clears all tracks, restarts the looping walk on track 0 at
    /// normal speed and clears the flag; fix_self and the start of the aim clip both set it.
    /// </summary>
    private bool is_reset;

    /// <summary>
    /// 武器的四元数
    /// </summary>
    private Quaternion wea_qua;

    // Use this for initialization
    void Start () {
        init_pois = new Vector3(-4.34f, -5.5f, 0.0f);
        transform.position = init_pois;
        // Registers this object as the player with the GameManager found by name; without a scene
        // object named GameManager this line throws.
        GameObject.Find("GameManager").GetComponent<GameManager>().set_player(gameObject);
        state = state_shoot;
        // Child objects BodyAnim and Leg must each hold a SkeletonAnimation; only the body drives
        // clips and the gun bone, but both are flipped together.
        hero_anim = gameObject.transform.Find("BodyAnim").transform.GetComponent<Spine.Unity.SkeletonAnimation>();
        hero_leg = gameObject.transform.Find("Leg").transform.GetComponent<Spine.Unity.SkeletonAnimation>();
        first_set_anim();
        Invoke("fix_self", 0.5f);
    }

    /// <summary>
    /// Holds aim_AK on track 1 with TimeScale 0 and sets is_reset, so on the next frame
    /// update_state clears it and resumes the walk at TimeScale 1.
    /// </summary>
    void fix_self() {
        hero_anim.state.ClearTracks();
        hero_anim.state.SetAnimation(1, "aim_AK", false);
        hero_anim.state.TimeScale = 0.0f;
        is_reset = true;
    }

    void first_set_anim() { 
            
    }

    // Update is called once per frame
    void Update () {
        // Input comes first so a press or release changes the clip in the same frame; update_key
        // runs last and can override state, which is then applied on the next frame.
        update_input();

        update_state();

        update_anim_dir();

        update_bone();

        update_key();

        // Moving right, each frame steps speed units until x reaches 4.3, then turns and returns
        // without stepping. Moving left, reaching -4.3 turns right yet still steps left once: with
        // speed 0.05 at x = -4.32 the hero ends at -4.37 and heads right next frame. Mathf.Abs
        // leaves the direction to dir alone.
        if (dir == dir_right) { 
            if (transform.position.x >= 4.3f) { 
                    dir = dir_left;
                    return;
            }else { 
                transform.Translate(Mathf.Abs(speed),0.0f,0.0f);
            }
        }

        if (dir == dir_left) {
            if (transform.position.x <= -4.3f) {
                dir  = dir_right;
            }
            transform.Translate(-(Mathf.Abs(speed)), 0.0f, 0.0f);
        }
	}

    void update_key() {
        if (!GameLogic.instance.get_is_gaming()) {
            is_shoot = false;
            state = state_run;
        }
    }

    /// <summary>
    /// Facing depends on position, not on dir: x at or below -2 faces right, x at or above 2 faces
    /// left, and between them the previous facing is kept.
    /// </summary>
    void update_anim_dir() {
        if (transform.position.x <= -2.0f) {
            if (dir == dir_right) {
                anim_dir = anim_dir_right;
            }else {
                anim_dir = anim_dir_right;
            }
        }

        if (transform.position.x >= 2.0f) {
            anim_dir = anim_dir_left;
        }


        // Flips only on change; e.g. walking right past x = 2 sets anim_dir to left and sets FlipX
        // on body and legs once.
        if (last_anim_dir != anim_dir) { 
            if (anim_dir == anim_dir_left) {
                hero_anim.skeleton.FlipX = true;
                hero_leg.skeleton.FlipX = true;
            }else {
                hero_anim.skeleton.FlipX = false;
                hero_leg.skeleton.FlipX = false;
            }
            last_anim_dir = anim_dir;
        }
    }


    /// <summary>
    /// 更新骨骼数据
    /// </summary>
    void update_bone() {
        // The body skeleton must contain a bone named gun; its worldX/worldY and local rotation
        // are cached each frame for the getters below.
        Spine.Bone wea_bone = hero_anim.skeleton.FindBone("gun");
        float bone_pois_x = wea_bone.worldX;
        float bone_pois_y = wea_bone.worldY;
        wea_pois = new Vector2(bone_pois_x,bone_pois_y);

        wea_qua = wea_bone.GetLocalQuaternion();
    }

    /// <summary>
    /// 获取武器动画四元数
    /// </summary>
    /// <returns></returns>
    public Quaternion get_wea_qu() {
        return wea_qua;
    }

    /// <summary>
    /// 获取武器的转盘
    /// </summary>
    /// <returns></returns>
    public Vector2 get_weapon_pois() {
        return wea_pois;
    }

    /// <summary>
    /// 获取方向
    /// </summary>
    /// <returns></returns>
    public int get_dir() {
        // Returns facing (0 right, 1 left) rather than travel direction; Weapon mirrors the gun
        // when it reads 1.
        return anim_dir;
    }

    /// <summary>
    /// 更新动画状态
    /// </summary>
    void update_state() {
        if (is_reset) {
            hero_anim.state.ClearTracks();
            hero_anim.state.SetAnimation(0, "walk_body", true);
            hero_anim.state.TimeScale = 1.0f;
            is_reset = false;
        }

        // E.g. a press sets state_shoot: aim_AK plays once and is_reset is set, so the next
        // frame's update_state replaces it with walk_body while state stays shoot.
        if (last_state != state) {
            if (state == state_run) {
                hero_anim.state.ClearTracks();
                hero_anim.state.SetAnimation(0, "walk_body", true);
                hero_anim.state.TimeScale = 1.0f;
            }

            if (state == state_shoot) { 
                hero_anim.state.ClearTracks();
                hero_anim.state.SetAnimation(0, "aim_AK", false);
                hero_anim.state.TimeScale = 1.0f;
                is_reset = true;
            }

            last_state = state;
        }
    }

    /// <summary>
    /// 更新输入控制
    /// </summary>
    void update_input() {
        if (!GameLogic.instance.get_is_gaming()) {//游戏暂停或未开始
            return;
        }

        // Release is checked first and returns, so a release and a press in one frame end in run.
        if (Input.GetMouseButtonUp(0)) {
            is_shoot = false;
            state = state_run;
            return;
        }

        // && binds tighter than ||: a mouse press, or at least one touch whose first touch has
        // just begun.
        if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            is_shoot = true;
            state = state_shoot;
        }
    }
}
