/*
 * Builds in code every object the game code expects in its scene: a spawn pool of named prefab
 * factories, GameMgr, a following camera, four dinosaurs, a prop box, a helicopter on a two-point
 * path, the input handler and the two UI panels. Unity runs Awake inside AddComponent, so each
 * MonoSingletonBase registers as its Instance the moment it is added, and components that read
 * each other in Awake must be added in order. Start methods run later, before the first frame, so
 * by then all of these objects exist.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The engine's part: what the game's Unity scene holds, built in code. Missing art is left out;
/// effects are bare particle systems.
/// </summary>
public class Scene
{
    /// <summary>
    /// The one dinosaur built with isNpc false.
    /// </summary>
    public DinosaurControllerBase player;
    /// <summary>
    /// All four dinosaurs in creation order, the order PrintScreen prints them.
    /// </summary>
    public List<DinosaurControllerBase> dinosaurs = new List<DinosaurControllerBase>();
    public PropItemBox box;
    public Helicopter helicopter;

    public Scene()
    {
        GameObject poolObject = new GameObject("GamePSPool");
        SpawnPool pool = poolObject.AddComponent<SpawnPool>();
        poolObject.AddComponent<GamePSPool>();
        // Each prefab is a factory that returns the new object's transform; the bullet gets a 0.5
        // trigger so TankBullet.OnTriggerEnter can hit dinosaurs.
        pool.AddPrefab("TankBullet", () => AddCollider(new GameObject("TankBullet"), 0.5f, true).AddComponent<TankBullet>().transform);
        pool.AddPrefab("Coin", () => new GameObject("Coin").AddComponent<Coin>().transform);
        foreach (string effectName in new string[] { "Shield", "Speedup", "BUFF_DianWang_Suo", "BUFF_DianWang_ShouJi02", "DaoJu_DaoDan_BZ", "MoGuYun", "DaoJu_Box_02" })
        {
            // Copied into a local so each factory lambda keeps its own effect name.
            string name = effectName;
            pool.AddPrefab(name, () => new GameObject(name).AddComponent<ParticleSystem>().transform);
        }
        pool.AddPrefab("ElectricityNet", () =>
        {
            // A radius 4 trigger with a particle child.
            GameObject net = AddCollider(new GameObject("ElectricityNet"), 4, true);
            AddChild(net, "Particle").AddComponent<ParticleSystem>();
            return net.AddComponent<ElectricityNetCheck>().transform;
        });
        pool.AddPrefab("Bomb", () => new GameObject("Bomb").AddComponent<Bomb>().transform);
        pool.AddPrefab("Missile", () =>
        {
            Missile missile = new GameObject("Missile").AddComponent<Missile>();
            missile.rangeGO = AddChild(missile.gameObject, "Range");
            missile.rangeGO.AddComponent<ParticleSystem>();
            missile.missileGO = AddChild(missile.gameObject, "Body");
            return missile.transform;
        });

        // GameMgr's Start, on the first frame, calls Init on the GamePSPool added above.
        new GameObject("GameMgr").AddComponent<GameMgr>();

        GameObject cameraObject = new GameObject("Main Camera");
        // Camera 20 up and 11.5 back, tilted 60 degrees; with the player at the origin,
        // CameraFollow keeps the offset (0, 20, -11.5).
        cameraObject.transform.position = new Vector3(0, 20, -11.5f);
        cameraObject.transform.localEulerAngles = new Vector3(60, 0, 0);
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraFollow>();

        // Starting scores 300, 400, 350 and 200 give the player rank 2 in GameMgr.GetCurRank, as
        // two dinosaurs score higher.
        player = AddDinosaur("Player", 1, new Vector3(0, 0, 0), 300, false);
        AddDinosaur("NPC1", 2, new Vector3(-5, 0, 5), 400, true);
        AddDinosaur("NPC2", 3, new Vector3(0, 0, -6), 350, true);
        AddDinosaur("NPC3", 4, new Vector3(-6, 0, 0), 200, true);

        // A radius 2 trigger tagged Obstacle, the tag DinosaurMove's trigger needs before it adds
        // the box to its attack list; the box sits 10 units along x from the player.
        GameObject boxObject = AddCollider(new GameObject("PropItemBox"), 2, true);
        boxObject.tag = "Obstacle";
        boxObject.transform.position = new Vector3(10, 0, 0);
        box = boxObject.AddComponent<PropItemBox>();
        box.id = 1;
        box.hp = 20;
        box.particle = boxObject.AddComponent<ParticleSystem>();
        box.boxGo = AddChild(boxObject, "Box");

        GameObject helicopterObject = new GameObject("Helicopter");
        helicopterObject.transform.position = new Vector3(-50, 8, -10);
        helicopter = helicopterObject.AddComponent<Helicopter>();
        helicopter.rotorTail = AddChild(helicopterObject, "RotorTail").transform;
        helicopter.rotorMain = AddChild(helicopterObject, "RotorMain").transform;
        helicopter.firePointTransform = AddChild(helicopterObject, "FirePoint").transform;
        // The helicopter shuttles between two points 20 apart in z; at MoveObject's speed 5 each
        // leg takes 4 seconds, and as it starts on the first point, its first Update moves the
        // target on to the second.
        helicopterObject.AddComponent<MoveObject>().pathPoints = new Vector3[] { new Vector3(-50, 8, -10), new Vector3(-50, 8, 10) };

        // The player's DinosaurMove reads this handler's direction every frame.
        new GameObject("DirectionInput").AddComponent<DirectionInput>();

        MainMenuPanel mainMenuPanel = new GameObject("MainMenuPanel").AddComponent<MainMenuPanel>();
        mainMenuPanel.missionRedDot = AddChild(mainMenuPanel.gameObject, "MissionRedDot");
        // Starts hidden until RefreshMissionRedDot shows it.
        mainMenuPanel.missionRedDot.SetActive(false);
        GameUIPanel gameUIPanel = new GameObject("GameUIPanel").AddComponent<GameUIPanel>();
        gameUIPanel.propBtn = AddChild(gameUIPanel.gameObject, "PropBtn");
        // Starts hidden until GameUIPanel.RefreshProp finds a held prop.
        gameUIPanel.propBtn.SetActive(false);
    }

    /// <summary>
    /// A dinosaur: its collider, then DinosaurMove and DinosaurProp, which the controller's Awake links.
    /// </summary>
    private DinosaurControllerBase AddDinosaur(string name, int id, Vector3 position, int score, bool isNpc)
    {
        // A solid radius 1 collider, not a trigger, so the triggers of bullets, boxes and nets
        // detect the dinosaur.
        GameObject dinosaurObject = AddCollider(new GameObject(name), 1, false);
        // TankBullet only hits objects tagged Player.
        dinosaurObject.tag = "Player";
        dinosaurObject.layer = 12;
        dinosaurObject.transform.position = position;
        // Only the player gets CharacterMgr, so CharacterMgr.Instance, used by CameraFollow and
        // GameUIPanel, resolves to the player's object.
        if (!isNpc)
        {
            dinosaurObject.AddComponent<CharacterMgr>();
        }
        // DinosaurMove and DinosaurProp must come before the controller, whose Awake, run inside
        // AddComponent, looks both up and links them back to itself.
        dinosaurObject.AddComponent<DinosaurMove>();
        dinosaurObject.AddComponent<DinosaurProp>();
        DinosaurControllerBase dinosaur = dinosaurObject.AddComponent<DinosaurControllerBase>();
        dinosaur.isNpc = isNpc;
        dinosaur.infoData.dinosourId = id;
        dinosaur.BaseScoreCount = score;
        dinosaurs.Add(dinosaur);
        return dinosaur;
    }

    /// <summary>
    /// Returns the same object so calls can be chained.
    /// </summary>
    private static GameObject AddCollider(GameObject gameObject, float radius, bool isTrigger)
    {
        SphereCollider collider = gameObject.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = isTrigger;
        return gameObject;
    }

    /// <summary>
    /// The child sits at its parent's origin.
    /// </summary>
    private static GameObject AddChild(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = Vector3.zero;
        return child;
    }
}
