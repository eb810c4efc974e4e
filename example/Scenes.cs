// The scenes the scripts expect, built in code with the objects they find by name or tag and their
// public fields wired: mainmenu, levelselection, Level1 ... Level10, registered in that order.
// A level lies along the x axis: the taxi starts at 0, each passenger waits 2.5 beside his pickup
// point and each passenger shown at a drop-off walks 3 units to his destination.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs when the scene loads and only creates objects: every GameObject constructor
/// adds itself to Engine.objects, so nothing is returned. Fields are wired after the objects they
/// point to exist, as level.completePanel is made before Destination reads it.
/// </summary>
static class Scenes
{
    public static void Register()
    {
        Engine.AddScene("mainmenu", MainMenu);
        Engine.AddScene("levelselection", LevelSelection);
        for (int n = 1; n <= 10; n++)
        {
            // The copy gives each lambda its own number. A for loop shares one variable, so
            // without the copy every level would be built with 11, the value left after the loop.
            int level = n;
            Engine.AddScene("Level" + n, () => Level(level));
        }
    }

    /// <summary>An object at x, z, or that far from its parent.</summary>
    static GameObject New(string name, GameObject parent = null, float x = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        // An inactive object is not seen by GameObject.Find, so Program's drive command can't
        // reach DropPoint1 or the later pickup points while they stay inactive.
        g.SetActive(active);
        // The parent is set before the position because the setter stores the offset from the
        // parent. For example, New("taxi_door", taxi) with the taxi at the origin stores offset
        // (0, 0, 0), and the door then follows the taxi.
        g.transform.parent = parent == null ? null : parent.transform;
        g.transform.position = (parent == null ? new Vector3() : parent.transform.position) + new Vector3(x, 0, z);
        return g;
    }

    static GameObject Trigger(string name, float x, float z = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        GameObject g = New(name, parent, x, z, tag, active);
        // The trigger flag is the only difference from New, and the collider has no size.
        g.AddComponent<BoxCollider>().isTrigger = true;
        return g;
    }

    static void MainMenu()
    {
        GameObject menu = New("mainmenu");
        mainmenuScript script = menu.AddComponent<mainmenuScript>();
        // The chained assignment gives the menu's AudioSource and script.main one and the same
        // clip, named main.
        script.main = menu.AddComponent<AudioSource>().clip = new AudioClip { name = "main" };
        script.MainPanel = New("MainPanel");
        script.anim = New("SettingsPanel");
        script.anim.AddComponent<Animator>().Play("idle");
        // The options are children of the settings panel, so deactivating the panel hides them
        // all. Each selected variant starts inactive.
        script.soundoff = New("soundoff", script.anim);
        script.arrow = New("arrow", script.anim);
        script.selectedArrow = New("selectedArrow", script.anim, active: false);
        script.steering = New("steering", script.anim);
        script.selectedSteering = New("selectedSteering", script.anim, active: false);
        script.tilt = New("tilt", script.anim);
        script.selectedTilt = New("selectedTilt", script.anim, active: false);
    }

    static void LevelSelection()
    {
        GameObject menu = New("levelselection");
        menu.AddComponent<AudioSource>();
        levelselectionScript script = menu.AddComponent<levelselectionScript>();
        GameObject panel = New("Panel");
        // Fields lock2 to lock10 are set by name, each to an object of the same name under Panel.
        // A missing field makes GetField return null, and SetValue then throws while the scene
        // loads.
        for (int n = 2; n <= 10; n++) typeof(levelselectionScript).GetField("lock" + n).SetValue(script, New("lock" + n, panel));
        script.unlocklevelbutton = New("unlocklevels", panel);
        // No field refers to fill, so it can only be found by name. Its Animator starts disabled.
        New("fill").AddComponent<Animator>().enabled = false;
    }

    static void Level(int n)
    {
        GameObject taxi = New("taxi");
        // The Rigidbody starts with no constraints, which is what Program's drive command checks,
        // so the taxi can be driven until its position is frozen.
        taxi.AddComponent<Rigidbody>();
        // The taxi's trigger cube sits at the taxi's own position, tagged Car. Its disappear
        // script receives the passengers as they are made below.
        GameObject cube = Trigger("taxi_Cube", 0, parent: taxi, tag: "Car");
        Passenger_Dissapear_Script disappear = cube.AddComponent<Passenger_Dissapear_Script>();
        New("taxi_door", taxi, tag: "Animator").AddComponent<Animator>().Play("idle");
        New("Hood Camera(Clone)", taxi).AddComponent<Animator>().Play("hoodidle");

        GameObject manager = New("level_manager");
        manager.AddComponent<AudioSource>();
        level_manager level = manager.AddComponent<level_manager>();
        level.pausePanel = New("pausePanel", active: false);
        level.completePanel = New("completePanel", active: false);
        level.failPanel = New("failPanel", active: false);
        level.map = New("map");
        // Timer and Score are likewise wired to no field.
        New("Timer").AddComponent<Text>();
        New("Score").AddComponent<Text>();
        level.cam = New("RCC_Camera").AddComponent<RCC_Camera>();
        level.car = taxi;
        level.timer = 120;

        // The traffic car starts on its first waypoint at z 20 and runs to x 40, well away from
        // the pickup line.
        waypoint traffic = New("traffic_car", z: 20).AddComponent<waypoint>();
        traffic.waypoints = new[] { New("waypoint1", z: 20), New("waypoint2", x: 20, z: 20), New("waypoint3", x: 40, z: 20) };
        traffic.speed = 5;
        traffic.minDist = 0.5f;

        // The first passenger: picked up at x 10, dropped at x 20.
        GameObject pick1 = Trigger("PickUp1", 10);
        GameObject drop1 = Trigger("DropPoint1", 20, active: false);
        pick1.AddComponent<Man_PickUp_Script>().Drop_point1 = drop1;
        level.item = pick1.AddComponent<bl_MiniMapItem>();
        level.item2 = drop1.AddComponent<bl_MiniMapItem>();
        // Only the first passenger starts active, at (10, 0, 2.5). He is also Father1 of the
        // cube's disappear script.
        GameObject man1 = disappear.Father1 = Passenger("Passenger1", 10, "mainman", "banda", true);
        // Levels 1 and 2 stop after one passenger. He walks to the taxi by NavMeshAgent, and the
        // rider's destination is the level's end at x 20.
        if (n <= 2)
        {
            man1.AddComponent<NavMeshAgent>();
            man1.AddComponent<navmesh_script>().target = taxi.transform;
            drop1.AddComponent<PassengerDopScript_Level1>();
            ArrivedManScript only = Arrived("ArrivedMan2", taxi, "banda").AddComponent<ArrivedManScript>();
            only.DestCube = Destination(level, 20).transform;
            only.Taxi = taxi.transform;
            return;
        }
        man1.AddComponent<Man_Script>();
        Passenger_Drop_Script dropScript1 = drop1.AddComponent<Passenger_Drop_Script>();
        ArrivedManScript arrived1 = Arrived("ArrivedMan", taxi, "banda").AddComponent<ArrivedManScript>();
        // With the taxi at DropPoint1, x 20, the rider stands at (20, 0, -2) and NextMan at (20,
        // 0, -5).
        arrived1.DestCube = NextMan("NextMan", 20, taxi).transform;
        arrived1.Taxi = taxi.transform;

        // The second passenger: picked up at x 30, dropped at x 40.
        GameObject pick02 = dropScript1.pickPoint02 = Trigger("PickUp02", 30, active: false);
        GameObject drop02 = Trigger("DropPoint02", 40, active: false);
        pick02.AddComponent<Man_pickUp02_Script>().Drop_Point02 = drop02;
        level.item02 = pick02.AddComponent<bl_MiniMapItem>();
        level.item02D = drop02.AddComponent<bl_MiniMapItem>();
        dropScript1.man02 = disappear.Father02 = Passenger("Passenger02", 30, "mainman02", "banda02", false);
        dropScript1.man02.AddComponent<Father02_Script>().carcube = cube.transform;
        Passenger_Drop02_Script dropScript02 = drop02.AddComponent<Passenger_Drop02_Script>();
        ArrivedMan02_Script arrived02 = Arrived("ArrivedMan02", taxi, "banda02").AddComponent<ArrivedMan02_Script>();
        arrived02.DestCube = NextMan("NextMan02", 40, taxi).transform;
        arrived02.Taxi = taxi.transform;

        // The third passenger: picked up at x 50, dropped at x 60 beside the destination.
        GameObject pick2 = dropScript02.pickPoint2 = Trigger("PickUp2", 50, active: false);
        GameObject drop2 = Trigger("DropPoint2", 60, active: false);
        Man_PickUp2_script pickScript2 = pick2.AddComponent<Man_PickUp2_script>();
        pickScript2.dropPoint2 = drop2;
        pickScript2.carcube = cube.transform;
        level.item3 = pick2.AddComponent<bl_MiniMapItem>();
        level.item4 = drop2.AddComponent<bl_MiniMapItem>();
        dropScript02.man2 = disappear.Father2 = Passenger("Passenger2", 50, "mainman2", "banda2", false);
        dropScript02.man2.AddComponent<Father2_Script>().carcube = cube.transform;
        drop2.AddComponent<Passenger_drop2_Script>();
        // The last rider reuses the name ArrivedMan2 and the tag banda of the first, and his
        // script holds his own object as arrMan.
        GameObject last = Arrived("ArrivedMan2", taxi, "banda");
        Arrived_Man2_script arrived2 = last.AddComponent<Arrived_Man2_script>();
        arrived2.arrMan = last;
        arrived2.DestCube = Destination(level, 60).transform;
        arrived2.Taxi = taxi.transform;
    }

    /// <summary>A passenger waiting beside his pickup point; his body is the collider that meets the taxi.</summary>
    static GameObject Passenger(string name, float x, string tag, string bodyTag, bool active)
    {
        // A passenger stands 2.5 along z from his pickup point. His body child, which carries the
        // collider and the body tag, drops out of the active objects along with him.
        GameObject man = New(name, x: x, z: 2.5f, tag: tag, active: active);
        man.AddComponent<Animator>();
        man.AddComponent<Animation>().enabled = false;
        New(name + "_body", man, tag: bodyTag).AddComponent<BoxCollider>();
        return man;
    }

    /// <summary>A passenger riding hidden in the taxi until a drop-off shows him beside it.</summary>
    static GameObject Arrived(string name, GameObject taxi, string tag)
    {
        // The rider is a child of the taxi at z -2, so he travels with it.
        GameObject man = New(name, taxi, z: -2, tag: tag);
        man.AddComponent<SkinnedMeshRenderer>().enabled = false;
        man.AddComponent<BoxCollider>().enabled = false;
        man.AddComponent<Animation>().enabled = false;
        return man;
    }

    static GameObject NextMan(string name, float x, GameObject taxi)
    {
        GameObject g = Trigger(name, x, -5);
        g.AddComponent<nextManScript>().Car = taxi;
        return g;
    }

    static GameObject Destination(level_manager level, float x)
    {
        // This reads level.completePanel, so it must run after the panels are made. Both branches
        // give the object the same name, Destination_Cube.
        GameObject g = Trigger("Destination_Cube", x, -5);
        g.AddComponent<Destination_Cube>().completePanel = level.completePanel;
        return g;
    }
}
