using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds the GamePlay scene in code, as the Unity scene holds it, every field that a script reads
/// wired. Levels 0–9 follow Plans: each word an objective, in order; "Plane" flies the level.
/// </summary>
public static class GamePlay
{
    public const float MissionTime = 120;

    static readonly string[] Plans =
    {
        "Briefcase EnemyBase", "Car Briefcase", "Weapon EnemyBase", "Briefcase EnemyBase", "Bazooka EnemyBase",
        "Plane Briefcase", "Car EnemyBase", "Briefcase EnemyBase", "Plane Briefcase", "Car Briefcase",
    };

    static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }

    static AudioSource Sound(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = clip };
        return source;
    }

    public static void Build()
    {
        var blast = Make("Blast", active: false);
        var enemyBullet = Make("EnemyBullet", active: false);
        var music = Sound(Make("Music"), "Music");

        var player = Make("Player");
        var soldier = Make("Soldier", player.transform, false, "Player");
        soldier.AddComponent<PlayerController>();
        soldier.AddComponent<ThirdPersonUserControl>();
        soldier.AddComponent<Rigidbody>();
        soldier.AddComponent<CapsuleCollider>();
        soldier.AddComponent<Animator>();
        var soldierCam = soldier.AddComponent<CamStats>();
        soldierCam.distance = 4;
        soldierCam.height = 2;
        soldierCam.rotationDamping = 3;
        soldierCam.heightDamping = 2;
        var plane = Make("Plane", player.transform, false, "Player");
        plane.AddComponent<PlaneController>();
        plane.AddComponent<BoxCollider>();
        var wheels = new[] { Make("FrontWheel", plane.transform), Make("RearWheel", plane.transform) };

        var bullets = Make("PlayerBullets");
        bullets.AddComponent<ParticleSystem>();
        var gun = bullets.AddComponent<BulletScript>();
        gun.damage = 50;
        gun.hitEffect = Make("HitEffect").AddComponent<ParticleSystem>().transform;

        var cam = Make("Main Camera");
        var follow = cam.AddComponent<SmoothFollow>();
        follow.target = soldier.transform;
        cam.AddComponent<PlaneCameraSmoothFollow>();
        cam.AddComponent<RCC_Camera>();

        var canvas = Make("Canvas").transform;
        Transform Dialog(string name) => Make(name, canvas, false).transform;
        var controls = new[] { Dialog("WeaponControls"), Dialog("PlaneControls"), Dialog("CarControls") };
        var getIn = Make("GetInVehicle", canvas, false);
        var getOut = Make("GetOutVehicle", canvas, false);
        var levels = Make("Levels").transform;

        var manager = Make("GameManager");
        var gm = manager.AddComponent<GameManager>();
        var ui = manager.AddComponent<UIManager1>();
        manager.AddComponent<Timer>();
        Sound(manager, "Click");
        gm.miniMap = Make("MiniMap").AddComponent<bl_MiniMap>();
        gm.player = player.transform;
        gm.Levels = levels;
        gm.mainCam = cam.transform;
        gm.controlsCanvas = controls;
        gm.commonControl = Dialog("CommonControl");
        gm.MissileBtn = Make("Missile", controls[1]).transform;
        gm.disableShoot = new[] { Make("Fire", controls[0]), gm.MissileBtn.gameObject };

        ui.helpDailog = Dialog("HelpDialog");
        ui.pauseDailog = Dialog("PauseDialog");
        ui.LoadingDailog = Dialog("LoadingDialog");
        ui.gameWinDailog = Dialog("WinDialog");
        ui.gameLoseDailog = Dialog("LoseDialog");
        ui.missionDailog = Dialog("MissionDialog");
        ui.buyBazookaDialog = Dialog("BuyBazookaDialog");
        ui.repairPlaneDialog = Dialog("RepairPlaneDialog");
        ui.startingStoryDialog = Dialog("StoryDialog");
        ui.planeWheels = wheels;
        ui.LoadingSlider = Make("LoadingSlider", ui.LoadingDailog).AddComponent<Slider>();
        ui.gameWin = new AudioClip { name = "Win" };
        ui.gameLose = new AudioClip { name = "Lose" };
        ui.stopAudios = new[] { music };
        ui.repairBtn = Make("Repair", ui.repairPlaneDialog);
        ui.cancelBtn = Make("Cancel", ui.repairPlaneDialog);
        ui.cantRepairTextBox = Make("CantRepairText", ui.repairPlaneDialog, false);
        ui.BuyBtn = Make("Buy", ui.buyBazookaDialog);
        ui.DontBuyBtn = Make("DontBuy", ui.buyBazookaDialog);
        ui.CantBuyText = Make("CantBuyText", ui.buyBazookaDialog, false);
        ui.rewardText = Make("RewardText", ui.gameWinDailog).AddComponent<Text>();
        ui.nextLevelBtn = Make("NextLevel", ui.gameWinDailog);
        ui.missionText = Make("MissionText", ui.missionDailog).AddComponent<Text>();

        for (int i = 0; i < Plans.Length; i++)
        {
            var level = Make("Level" + i, levels, false);
            var objectives = Make("Objectives", level.transform).transform;
            var spawns = Make("SpawnPoints", level.transform).transform;
            var planeLevel = Plans[i].StartsWith("Plane");
            Make("Spawn0", spawns, y: planeLevel ? 50 : 0, z: -5);
            var players = new List<Transform> { planeLevel ? plane.transform : soldier.transform };
            var list = new List<GameObject>();
            foreach (var word in Plans[i].Split(' '))
            {
                if (word == "Plane")
                    continue;
                var objective = Make(word, objectives, false, word == "Car" ? "Player" : "Untagged", x: 30 * (list.Count + 1));
                objective.AddComponent<bl_MiniMapItem>();
                objective.AddComponent<BoxCollider>();
                list.Add(objective);
                if (word == "Briefcase")
                    objective.AddComponent<BriefcasePickup>();
                else if (word == "Weapon" || word == "Bazooka")
                    objective.AddComponent<WeaponPickUp>();
                else if (word == "EnemyBase")
                    EnemyBase(objective, i == 4 ? "container" : "car", soldier.transform, enemyBullet, blast);
                else
                {
                    Make("ExitPoint", objective.transform, x: objective.transform.position.x - 3);
                    objective.AddComponent<RCC_CarControllerV3>();
                    objective.AddComponent<Rigidbody>();
                    var doors = objective.AddComponent<EnterLeaveCar>();
                    doors.GetInVehicle = getIn;
                    doors.GetOutVehicle = getOut;
                    Make("Spawn1", spawns, x: objective.transform.position.x);
                    players.Add(objective.transform);
                }
            }
            var goals = level.AddComponent<LevelObjectives>();
            goals.Mission = "Mission " + (i + 1) + ": " + string.Join(", then ", list.ConvertAll(o => o.name));
            goals.MissionTime = MissionTime;
            goals.Objectives = list.ToArray();
            level.AddComponent<LevelPlayer>().levelPlayer = players.ToArray();

            var sea = Make("Sea", level.transform, tag: "sea", y: -10);
            sea.AddComponent<BoxCollider>();
            sea.AddComponent<DestroyPlayer>().blast = blast;

            var sniper = Make("Sniper", level.transform, z: 100);
            sniper.AddComponent<CapsuleCollider>();
            sniper.AddComponent<Animator>();
            Sound(sniper, "Gun");
            var aim = sniper.AddComponent<EnemyFireGrounded>();
            aim.bullet = enemyBullet;
            aim.bulletSpawnLocation = Make("SniperMuzzle", sniper.transform, z: 100).transform;
            aim.fireRate = aim.fireRateSound = 1;
            aim.gunSound = new AudioClip { name = "Gun" };
            aim.maxRange = 400;
            aim.target = soldier.transform;
            aim.enemyHealth = 100;
            aim.mainCanvas = Make("SniperHealth", sniper.transform, z: 100);
            aim.healthSlider = aim.mainCanvas.AddComponent<Slider>();
            aim.blast = blast;

            var shell = Make("Shell", level.transform, z: -50);
            shell.AddComponent<Rigidbody>();
            shell.AddComponent<MeshRenderer>();
            var splash = shell.AddComponent<FxSplash>();
            splash.Ps_Splash = Make("Splash", shell.transform, z: -50).AddComponent<ParticleSystem>();
            splash.Ps_Trail = Make("Trail", shell.transform, z: -50).AddComponent<ParticleSystem>();
            splash.Ps_Trail.Play();
        }
    }

    /// <summary>Two soldiers and a car (a container on level 4), parented to their objective.</summary>
    static void EnemyBase(GameObject group, string vehicleTag, Transform target, GameObject bullet, GameObject blast)
    {
        var x = group.transform.position.x;
        for (int e = 1; e <= 2; e++)
        {
            var enemy = Make("Enemy" + e, group.transform, tag: "Enemy", x: x, z: e * 2 - 3);
            enemy.AddComponent<Rigidbody>();
            enemy.AddComponent<CapsuleCollider>();
            enemy.AddComponent<Animator>();
            enemy.AddComponent<bl_MiniMapItem>();
            var ai = enemy.AddComponent<EnemyController>();
            ai.target = target;
            ai.bullet = bullet;
            ai.bulletSpawnLocation = Make("Muzzle", enemy.transform, x: x).transform;
            ai.fireRate = ai.fireRateSound = 0.5f;
            ai.enemyHealth = 100;
        }
        var vehicle = Make(vehicleTag == "car" ? "EnemyCar" : "Container", group.transform, tag: vehicleTag, x: x + 3);
        Make("Body", vehicle.transform, x: x + 3).AddComponent<MeshRenderer>();
        var damage = vehicle.AddComponent<CarDamage>();
        damage.blast = blast;
        damage.CarDamagedMesh = new Material { name = "Burnt" };
    }
}
