/*
 * Steps through a level's ordered objectives. The AllObjectives array, filled in the Inspector,
 * holds one Level per building, and each Level is an array of Objective entries that list the
 * scene objects they switch on. Other scripts reach the single instance through the static field.
 * CheckPoint advances it through go_to_next_objective and kills arrive through Enemydead; both
 * increment Progress and then either report success to the game manager after the last objective
 * or start a fade on the toFade image. Update runs that fade only after LevelBegun, and
 * SetLayoutChange swaps the objectives' objects at full alpha.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One scene object tied to an objective. SetLayoutChange turns it on when its objective starts
/// and, when DisableOnNext is set, turns it off when the following objective starts.
/// </summary>
[System.Serializable]
public class AssociatedObject
{
    public bool DisableOnNext;
    public GameObject AObject;
}

[System.Serializable]
public class Objective
{
    /// <summary>
    /// For Kill objectives, each associated object counts as one enemy in the kill countdown.
    /// </summary>
    public ObjectiveTypes type;
    public AssociatedObject[] AsociatedObjects;
}
[System.Serializable]
public class Level
{
    public Objective[] All;
}

public class ObjectiveHandler : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so callers such as CheckPoint reach whichever handler awoke last.
    /// </summary>
    public static ObjectiveHandler instance;
    public Level[] AllObjectives;
    public Image toFade;
    int CurrentLevel;
    bool _isRunning;
    /// <summary>
    /// Index of the current objective within the level; it equals the objective count once the
    /// level is finished.
    /// </summary>
    public int Progress;
    public int Enemies;
    /// <summary>
    /// _fading gates the whole fade in Update; fadingIn selects the fade-in phase and
    /// VisibleObjective the fade-out phase that follows it.
    /// </summary>
    bool _fading;
    bool fadingIn, VisibleObjective;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        _isRunning = false;
            // The building chosen elsewhere selects which Level entry every later lookup uses.
            CurrentLevel = GlobalVariablesManager.CurrentBuilding;
    }
    /// <summary>
    /// Starts the first objective: it resets Progress to 0, seeds the kill count when that
    /// objective is Kill, switches on all of its objects and enables the fade handling in Update.
    /// </summary>
    public void LevelBegun()
    {
        _isRunning = true;
        Progress = 0;
        if (AllObjectives[CurrentLevel].All[Progress].type == ObjectiveTypes.Kill)
        {
            Enemies = AllObjectives[CurrentLevel].All[Progress].AsociatedObjects.Length;
        }
        foreach (AssociatedObject item in AllObjectives[CurrentLevel].All[Progress].AsociatedObjects)
        {
            item.AObject.SetActive(true);
        }
    }
    void Update()
    {
        // Nothing fades until LevelBegun has set _isRunning.
        if (!_isRunning)
            return;

        // Fade-in runs first; when it ends, VisibleFade sets VisibleObjective, so the following
        // frames run FadeInvisible instead.
        if (_fading)
        {
            if (fadingIn)
                VisibleFade();
            else if (VisibleObjective)
                FadeInvisible();
        }

    }
    /// <summary>
    /// Raises alpha by the frame time each frame, so a fade from 0 to 1 lasts about one second; at
    /// 60 frames per second each step adds about 0.017.
    /// </summary>
    void VisibleFade()
    {
        if (toFade.color.a < 1)
        {
            toFade.color = new Vector4(toFade.color.r, toFade.color.g, toFade.color.b, toFade.color.a + Time.deltaTime);
        }
        else
        {
            fadingIn = false;
            VisibleObjective = true;
            // The layout swap happens once, at the moment alpha reaches 1, between fade-in and
            // fade-out.
            SetLayoutChange();
        }
    }
    /// <summary>
    /// Lowers alpha by the frame time until it reaches 0. It then clears all fade flags and
    /// deactivates the image, so Update stops fading until the next objective change.
    /// </summary>
    void FadeInvisible()
    {

        if (toFade.color.a > 0)
        {
            toFade.color = new Vector4(toFade.color.r, toFade.color.g, toFade.color.b, toFade.color.a - Time.deltaTime);
        }
        else
        {
            fadingIn = false;
            VisibleObjective = false;
            _fading = false;
            toFade.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Runs when Progress already points at the new objective, so Progress - 1 is the objective
    /// just finished. This needs Progress to be at least 1, which holds because only
    /// go_to_next_objective and Enemydead start a fade, and both increment Progress first.
    /// </summary>
    void SetLayoutChange()
    {
        foreach (AssociatedObject a in AllObjectives[CurrentLevel].All[Progress - 1].AsociatedObjects)
        {
            if (a.DisableOnNext)
                a.AObject.SetActive(false);
        }

        foreach (AssociatedObject b in AllObjectives[CurrentLevel].All[Progress].AsociatedObjects)
        {
            b.AObject.SetActive(true);

        }
        // Only Kill needs setup here: the kill count becomes the number of associated objects, so
        // three objects need three Enemydead calls.
        switch (AllObjectives[CurrentLevel].All[Progress].type)
        {
            case ObjectiveTypes.Kill:
                Enemies = AllObjectives[CurrentLevel].All[Progress].AsociatedObjects.Length;
                break;
            case ObjectiveTypes.GoTo:

                break;
            default:
                break;
        }

    }
    /// <summary>
    /// placing_objects runs with the new Progress value before the end-of-level check. Past the
    /// last objective, success is reported; otherwise the image is shown and a fade-in starts, and
    /// the layout itself changes later in SetLayoutChange.
    /// </summary>
    public void go_to_next_objective()
    {
        Progress++;
        placing_objects();
        if (Progress >= AllObjectives[CurrentLevel].All.Length)
        {
            NotForObfus.GameManager.instance.OnSuccessAfter();
        }
        else
        {
            toFade.gameObject.SetActive(true);
            fadingIn = true;
            _fading = true;
            VisibleObjective = false;
        }
    }
    /// <summary>
    /// Counts a kill only while the current objective is Kill; kills during other objectives are
    /// ignored. At zero it advances like go_to_next_objective, except that placing_objects is not
    /// run.
    /// </summary>
    public void Enemydead()
    {
        if (AllObjectives[CurrentLevel].All[Progress].type != ObjectiveTypes.Kill)
        {


            return;
        }
        Enemies--;
        // Using <= means a count already at 0 or below still advances on the next kill.
        if (Enemies <= 0)
        {
            Progress++;
            if (Progress >= AllObjectives[CurrentLevel].All.Length)
            {
                NotForObfus.GameManager.instance.OnSuccessAfter();
            }
            else
            {
                toFade.gameObject.SetActive(true);
                fadingIn = true;
                _fading = true;
                VisibleObjective = false;
            }
        }
    }
    /// <summary>
    /// Per-level scene setup keyed on CurrentLevel and the Progress value just reached. Objects are
    /// picked by fixed array index, so reordering AsociatedObjects in the Inspector changes which
    /// objects are affected. Levels and Progress values without a branch here do nothing.
    /// </summary>
    void placing_objects()
    {
        if (CurrentLevel == 0)
        {
            if (Progress == 1)
            {
                // On reaching objective 1, two animators of objective 0 get the "run" trigger, and
                // dead is set to false on the enemies of objective 1.
                AllObjectives[CurrentLevel].All[0].AsociatedObjects[0].AObject.GetComponent<Animator>().SetTrigger("run");
                AllObjectives[CurrentLevel].All[0].AsociatedObjects[1].AObject.GetComponent<Animator>().SetTrigger("run");
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<FightingPedEnemy>().dead = false;
            }
        }
        else if (CurrentLevel == 1)
        {
            if (Progress == 1)
            {
                AllObjectives[CurrentLevel].All[0].AsociatedObjects[6].AObject.GetComponent<Animator>().SetTrigger("run");
                AllObjectives[CurrentLevel].All[0].AsociatedObjects[7].AObject.GetComponent<Animator>().SetTrigger("run");
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<ShooterControler>().dead = false;
            }
        }
        else if (CurrentLevel == 2)
        {
            if (Progress == 1)
            {
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<FightingPedEnemy>().dead = false;
            }
        }
        else if (CurrentLevel == 4)
        {
            if (Progress == 1)
            {
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[2].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[3].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[4].AObject.GetComponent<FightingPedEnemy>().dead = false;
            }
        }
        else if (CurrentLevel == 5)
        {
            if (Progress == 1)
            {
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[2].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[3].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[4].AObject.GetComponent<FightingPedEnemy>().dead = false;
            }
        }
        else if (CurrentLevel == 6)
        {
            if (Progress == 1)
            {
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[2].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[3].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[4].AObject.GetComponent<FightingPedEnemy>().dead = false;
            }
        }
        else if (CurrentLevel == 7)
        {
            if (Progress == 1)
            {
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[0].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[1].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[2].AObject.GetComponent<ShooterControler>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[3].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[4].AObject.GetComponent<FightingPedEnemy>().dead = false;
                AllObjectives[CurrentLevel].All[1].AsociatedObjects[5].AObject.GetComponent<FightingPedEnemy>().dead = false;
            }
        }
        else if (CurrentLevel == 8)
        {
            // This level moves one object into place on reaching objectives 2, 4 and 6, and
            // deactivates that same object one step later, at 3, 5 and 7.
            if (Progress == 2)
            {
                Place_Objects(  AllObjectives[CurrentLevel].All[2].AsociatedObjects[0].AObject);
            }
            else if (Progress == 3)
            {
                 AllObjectives[CurrentLevel].All[2].AsociatedObjects[0].AObject.SetActive(false);
            }
            if (Progress == 4)
            {
                Place_Vector(AllObjectives[CurrentLevel].All[4].AsociatedObjects[0].AObject);
            }
           else if (Progress == 5)
            {
                 AllObjectives[CurrentLevel].All[4].AsociatedObjects[0].AObject.SetActive(false);
            }
            if (Progress == 6)
            {
                Place_Vector(AllObjectives[CurrentLevel].All[6].AsociatedObjects[0].AObject);
            }
            else if (Progress == 7)
            {
                 AllObjectives[CurrentLevel].All[6].AsociatedObjects[0].AObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Parents the object under the object found with tag "Position", then zeroes its local
    /// position and rotation and copies the spot's local scale. Assigning parent keeps the world
    /// position, so the local values are overwritten afterwards to snap the object onto the spot.
    /// </summary>
    void Place_Vector(GameObject objectToPlace)
    {
        Transform spot = GameObject.FindWithTag("Position").transform;
        objectToPlace.transform.parent = spot;
        Debug.Log("Temp: " + spot.gameObject.name);
        objectToPlace.transform.localPosition = Vector3.zero;
        objectToPlace.transform.localRotation = Quaternion.identity;
        objectToPlace.transform.localScale = spot.localScale;
    }

    /// <summary>
    /// Same placement as Place_Vector, but the spot is the object tagged "BombPosition".
    /// </summary>
    void Place_Objects(GameObject objectToPlace)
    {
        Transform spot = GameObject.FindWithTag("BombPosition").transform;
        objectToPlace.transform.parent = spot;
        Debug.Log("Temp: " + spot.gameObject.name);
        objectToPlace.transform.localPosition = Vector3.zero;
        objectToPlace.transform.localRotation = Quaternion.identity;
        objectToPlace.transform.localScale = spot.localScale;

    }
}
