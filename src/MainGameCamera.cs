/*
 * Drives the main game camera and bubble shooting from finger gestures. A float, UpdateState, runs
 * a small state machine: 0 moves the camera down to its start spot, 1 circles the pointer cube
 * once, 2 is normal play, and values above 2 pull the camera back while it keeps circling. Tap and
 * drag handlers are hooked to static gesture events in OnEnable. A tap spawns the selected bubble
 * prefab, and the FireBubbleShot3 and FireBubbleShot2 methods then aim it along the ray under the
 * pointer and give it an impulse. Shots are refused unless the state is 2, the game UI page is
 * showing, the game is not paused and no UI element is under the pointer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

#pragma warning disable CS0618 // Le type ou le membre est obsolète

public class MainGameCamera : MonoBehaviour
{
    [SerializeField]
    public enum TypeOfBBFire
    {
        BBFire,
        BBGiga,
        BBGlass,
        BBIce
    }

    #region WaterDemo
    public GameObject CubePointer;
    public GameObject fireBubble;
    public GameObject GigaBubble;
    public GameObject GlassBubble;
    public GameObject IceBubble;
    #endregion

    public RefAudioClip begin;

    /// <summary>
    /// Starts as BBFire, the enum's first value, until setTypeOfBB changes it.
    /// </summary>
    TypeOfBBFire TypeOfBBtoLaunch;

    UIServerNix UIserv;
    public bool isTapingOnUI = false; 
    Vector3 cameraStartPosition; // pour le intro
    /// <summary>
    /// 0 means moving down, 1 means circling, 2 means play, and any value above 2 starts the
    /// pull-back. Only state 2 accepts drags and taps.
    /// </summary>
    public float UpdateState; // pour le intro
    /// <summary>
    /// Scales both intro steps per frame. skipIntro sets it to 10, which cuts the 50-frame trip
    /// down to 5 frames and the 180-frame circle down to 18.
    /// </summary>
    float introRotationSpeed = 1.0f;
    /// <summary>
    /// Counts the degrees turned in state 1, so the circle can stop at exactly 360.
    /// </summary>
    float rotationCpt = 0;

    #region WaterDemo
    // Use this for initialization
    private void OnEnable()
    {
        Debug.Log("Registering finger gesture events from C# script");
        // Handlers are added in OnEnable and removed in OnDisable, so the static events never hold
        // a disabled camera.
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
        FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
    }
    private void OnDisable()
    {
        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
        FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
    }
    #endregion

    void Start()
    {
        #region WaterDemo
        FingerGestures.Defaults.Tap.RequiredFingerCount = 1;
        FingerGestures.Defaults.Tap.ResetMode = GestureRecognizer.GestureResetMode.StartOfTouchSequence;
        FingerGestures.Defaults.Tap.MoveTolerance = 10f;
        FingerGestures.Defaults.Tap.MaxDuration = 0f;

        FingerGestures.Defaults.Drag.RequiredFingerCount = 1;
        FingerGestures.Defaults.Drag.MoveTolerance = 15f;
        FingerGestures.Defaults.Drag.ResetMode = GestureRecognizer.GestureResetMode.StartOfTouchSequence;
        #endregion

        // Looked up once. The SceneGame branch below uses it right away, so that scene must
        // contain a UIServerNix.
        UIserv = FindObjectOfType<UIServerNix>();

        // Any scene other than SceneGame goes straight to play state 2 with no intro.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "SceneGame")
        {
            UpdateState = 2; // break ID for NO INTRO
        }
        else
        {
        cameraStartPosition = transform.position; // pour le intro
            // The camera starts offset by (0, 7.5, -15) from its resting spot. Update then walks
            // back 0.2 of (0, 0.75, -1.5) per frame, so the trip takes 50 frames at normal speed.
            transform.position += new Vector3(0, 0.75f, -1.5f) * 10;
    
            UIserv.ShowPageOver("SkipIntro");
        }
        if (BBPlayerPref.Instance.Sound.val)
        {
            SoundEventManager.I.PlayMulti(begin, 0);
        }
    }

    public void Update()
    {
        // Without a GameManager nothing moves, including the intro and the pull-back.
        if (!GameManager.Instance)
            return;

        if (UpdateState < 2)//intro
        {
            if (UpdateState == 0)
            {
                // Pause is asked for again on every frame of the trip and is lifted only when the
                // circle ends.
                GameManager.Instance.activePause();//block bubblebasting

                transform.position -= new Vector3(0, 0.75f, -1.5f) * 0.2f * introRotationSpeed;
                // Each frame raises z by 0.3 times the speed. Starting from -15 below the rest
                // spot, it passes the rest spot after 50 frames and is then snapped exactly onto
                // it.
                if (transform.position.z >= cameraStartPosition.z)
                {
                    transform.position = cameraStartPosition;
                    UpdateState = 1;
                }
            }

            else if (UpdateState == 1)
            {
                // Turns 2 degrees per frame, not per second, so how long the circle takes depends
                // on frame rate.
                transform.RotateAround(CubePointer.transform.position, Vector3.up, 2 * introRotationSpeed);
                rotationCpt += 2 * introRotationSpeed;
                if (rotationCpt >= 360)
                {
                    // Undoes any overshoot. For example, skipping at 102 degrees adds 20 per frame
                    // and reaches 362, so the camera turns back 2 degrees.
                    transform.RotateAround(CubePointer.transform.position, Vector3.up, -(rotationCpt - 360));
                    UIserv.HidePageOver("SkipIntro");
                    
                    // A scene with a TutoCaller opens the tutorial panel instead of the game UI.
                    if (FindObjectOfType<TutoCaller>() == null)
                        UIserv.ShowPage("GameUI");
                    else
                        UIserv.ShowPage("TutoPannel");

                    UpdateState = 2;

                    // Play begins only after the camera has reached its start position and turned
                    // once, or after skip has sped both steps up.
                    GameManager.Instance.unactivePauseNow();
                }
            }
        }

        if (UpdateState > 2)
        {
            if (UpdateState < 20)
            {
                // While the state is below 20, the camera moves 2.5 units up and 5 back per second
                // in its own space. The state rises by 10 per second, so going from 3 to 20 takes
                // 1.7 seconds.
                transform.Translate(0, Time.deltaTime * 2.5f, Time.deltaTime * -5);
                UpdateState += Time.deltaTime * 10;

            }

            // Keeps circling the pointer cube at 7.5 degrees per second even after the pull-back
            // stops.
            transform.RotateAround(CubePointer.transform.position, Vector3.up, Time.deltaTime * 7.5f);
        }
    }

    public void skipIntro()
    {
        // Only speeds the intro up; it does not jump to state 2.
        introRotationSpeed = 10;
        UIserv.HidePageOver("SkipIntro");
    }

    public void setTypeOfBB(TypeOfBBFire type)
    {
        TypeOfBBtoLaunch = type;
    }


    #region WaterDemo
    void FingerGestures_OnFingerSwipe(int fingerIndex, Vector2 startPos, FingerGestures.SwipeDirection direction, float velocity)
    {
    }
    /// <summary>
    /// -1 means no drag is being tracked. Only the finger that started a drag can turn the camera.
    /// </summary>
    int dragFingerIndex = -1;

    void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        dragFingerIndex = fingerIndex;
    }
    void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (dragFingerIndex != fingerIndex)
            return;
        if (UpdateState != 2)//ifn intro
            return;

        // The horizontal drag delta is scaled by frame time. For example, 30 pixels at 60 frames
        // per second gives 30 × 10 / 60 = 5 degrees.
        transform.RotateAround(CubePointer.transform.position, Vector3.up, delta.x * 10 * Time.deltaTime); // head mvt

    }
    void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        dragFingerIndex = -1;
    }
    #endregion

    GraphicRaycaster gr;
    PointerEventData ped;

    void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos)//BUBBLE SHOOT
    {
        // Found once and then kept. If a Canvas has no GraphicRaycaster, one is added, so later UI
        // tests have something to cast with.
        if (gr == null)
            if (GameObject.Find("Canvas"))
                if (GameObject.Find("Canvas").GetComponent<GraphicRaycaster>())
                    gr = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
                else
                    gr = GameObject.Find("Canvas").AddComponent<GraphicRaycaster>();
        
        if (ped == null)
            ped = new PointerEventData(null);
        
        // Any page other than GameUI stops shooting. When no UIServerNix exists, this test is
        // skipped.
        if (UIserv != null && UIserv._currentPage != "GameUI")
        {
            isTapingOnUI = false;
            return;
        }

        // Taps are ignored while more than one finger is down.
        if (Input.touchCount > 1)
            return;

        isTapingOnUI = false;

        if (UpdateState != 2) // jusqu'au rg 2 : intro (update.update)
            return;

        if (GameManager.Instance && !GameManager.Instance.canPlay) // GENERIC PAUSE
            return;

        #region Detect Ui event to allow play'gameobject' over ui
        // Uses the mouse position. Any UI element under it cancels the shot.
        ped.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        if (gr != null)
            gr.Raycast(ped, results);
        if (results.Count > 0)
        {
            return; // if an UiRay return, don't detect anything
        }
        #endregion

        GameObject bullet;
        // The prefab follows the chosen type, and any unknown value falls back to the fire bubble.
        switch (TypeOfBBtoLaunch)
        {
            case TypeOfBBFire.BBFire:
                bullet = fireBubble;
                break;
            case TypeOfBBFire.BBGiga:
                bullet = GigaBubble;
                break;
            case TypeOfBBFire.BBGlass:
                bullet = GlassBubble;
                break;
            case TypeOfBBFire.BBIce:
                bullet = IceBubble;
                break;
            default:
                bullet = fireBubble;
                break;
        }
        if (SpellBook.Instance != null)
            SpellBook.Instance.LaunchBB((int)TypeOfBBtoLaunch);

        //transform.position change over the time so always instantiate current position-1,1
        Vector3 screenPos = Camera.main.ScreenToWorldPoint(new Vector3(transform.position.x + 1, transform.position.y + 1, 0));
        // The camera's world x and y plus one are passed in as screen coordinates with depth 0.
        // FireBubbleShot2 moves the body again before launch.
        GameObject go = Instantiate(bullet, screenPos, Quaternion.identity);

        // These two world types push the bubble body steadily, one along -x at 250 and the other
        // along +z at 175. Every other world adds no extra force.
        if (FindObjectOfType<BBWorld_TrainWorld>() != null)
        {
            go.transform.FindChild("BBBody").gameObject.AddComponent<ConstantForce>();
            go.transform.FindChild("BBBody").gameObject.GetComponent<ConstantForce>().force = new Vector3(-250, 0, 0);
        }
        else if (FindObjectOfType<BBWorld_WorldRaft>() != null)
        {
            go.transform.FindChild("BBBody").gameObject.AddComponent<ConstantForce>();
            go.transform.FindChild("BBBody").gameObject.GetComponent<ConstantForce>().force = new Vector3(0, 0, 175);
        }

        GameObject bubblebodyClone = go.transform.Find("BBBody").gameObject;
        FireBubbleShot3(bubblebodyClone);
    }

    /// <summary>
    /// Every path ends in one call to FireBubbleShot2. A hit on an enemy body or hat tag first
    /// sends SwitchSourcilFromRayCast up that object's hierarchy.
    /// </summary>
    void FireBubbleShot3(GameObject go)
    {
        if (GameManager.Instance && !GameManager.Instance.canPlay)
            return;

        // The test runs again here because this method makes its own pause check apart from the
        // tap handler.
        GameObject hit = Common.GetClickedItem(Camera.main);
        if (hit != null) // clic over any gameobject
        {
            switch (hit.tag)
            {
                case "BBEnemyBody":
                    hit.SendMessageUpwards("SwitchSourcilFromRayCast", SendMessageOptions.DontRequireReceiver);
                    FireBubbleShot2(go);
                    return;
                case "BBEnemyHat":
                    hit.SendMessageUpwards("SwitchSourcilFromRayCast", SendMessageOptions.DontRequireReceiver);
                    FireBubbleShot2(go);
                    return;
            }

            FireBubbleShot2(go);
        }
        else
            FireBubbleShot2(go); // don't over any gameobject
    }

    /// <summary>
    /// Counts the launch, aims the body, moves it ahead of the near clip plane, turns off gravity
    /// and fires.
    /// </summary>
    void FireBubbleShot2(GameObject go)
    {
        if (BBAchievments.Instance != null)
            BBAchievments.Instance.bblaunched.val += 1;

        //Get the position where the bullet is shot from.
        Vector3 bubbleStartPosition = transform.position;

        //Find the position where the laser hit, so the bullet can be fired there.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The aim point lies on the pointer ray at the same distance as the camera is from the
        // pointer cube.
        var distance = Vector3.Distance(CubePointer.transform.position, transform.position);
        Vector3 rayPoint = ray.GetPoint(distance);

        //Calculate the direction the bullet should fly.
        Vector3 bubbleDirection = bubbleStartPosition - rayPoint;
        // The vector points from the aim point back to the camera, so the negative factors below
        // send the bubble toward the aim point.
        bubbleDirection.Normalize();

        // clone stay in camera sight until safety min value

        go.transform.position = go.transform.position + bubbleDirection * (-GetComponent<Camera>().nearClipPlane - go.GetComponent<Collider>().bounds.size.x);

        //Finally shoot the bullet and disable gravity on its rigidbody.
        go.GetComponent<Rigidbody>().useGravity = false;
        // Only a root named BubbleBlastGiga(Clone) gets the 13000 impulse. Every other bubble gets
        // 1000.
        if (go.transform.root.name == "BubbleBlastGiga(Clone)")
        {
            go.GetComponent<Rigidbody>().AddForce(bubbleDirection * -13000, ForceMode.Impulse);
        }
        else
        {
            go.GetComponent<Rigidbody>().AddForce(bubbleDirection * -1000, ForceMode.Impulse);
        }
    }
}
