// The four scenes, made as the Unity editor would: objects, the game's components on them, their
// fields and references, buttons wired to the screens' handlers, blank art and clips. Prefabs wait
// under an inactive "Prefabs" object, so only their copies wake.
using AdvancedShooterKit;
using Game.Screen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name is tied to the method that builds its scene; Host.Start calls this before
    /// Player.Load("Home"), so every scene must be registered before the first load.
    /// </summary>
    public static void Register()
    {
        Player.Register("Home", HomeScene);
        Player.Register("Weapon", WeaponScene);
        Player.Register("Store", StoreScene);
        Player.Register("Main", MainScene);
    }

    private static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays false keeps the child's local position as set afterwards, e.g. the
        // camera's (0, -1, 0) is relative to the rig.
        if (parent) go.transform.SetParent(parent.transform, false);
        // An inactive object also hides its whole subtree, which is how everything under
        // "Prefabs", "Mark", "Lock" and the closed panels stays asleep and off screen.
        go.SetActive(active);
        return go;
    }

    private static Text Label(string name, GameObject parent, string text = "")
    {
        // Host.Screen prints only active Text components, so a label's text is what a typed
        // command can see.
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static Button Btn(string name, GameObject parent, UnityAction click)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        // Host's tap finds the object by name and invokes this onClick, but only when the Button
        // is enabled.
        button.onClick.AddListener(click);
        return button;
    }

    private static AudioSource Sound(GameObject go)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Clip();
        return source;
    }

    private static AudioClip Clip()
    {
        // 22050 samples at 44100 Hz on one channel make a clip of 0.5 s.
        return AudioClip.Create("blank", 22050, 1, 44100, false);
    }

    private static void HomeScene()
    {
        Home home = Obj("Home").AddComponent<Home>();
        home.click = Sound(home.gameObject);
        Btn("Play", home.gameObject, home.clickPlay);
        Btn("More", home.gameObject, home.clickMore);
        Btn("Rate", home.gameObject, home.clickRate);
        Btn("Rank", home.gameObject, home.clickRank);
        // The Text sits on the button's own object, so the button itself shows the setting's
        // label.
        home.txtSound = Btn("Sound", home.gameObject, home.clickSound).gameObject.AddComponent<Text>();
        home.txtMusic = Btn("Music", home.gameObject, home.clickMusic).gameObject.AddComponent<Text>();
        home.txtQuality = Btn("Quality", home.gameObject, home.clickQuality).gameObject.AddComponent<Text>();
    }

    /// <summary>
    /// The weapon list: child 0 the info panel (mWeapon), 1 to 6 the weapons (child 0 the icon,
    /// 1 the equipped mark, 2 the lock).
    /// </summary>
    private static void WeaponScene()
    {
        WeaponScreen screen = Obj("WeaponScreen").AddComponent<WeaponScreen>();
        screen.mClick = Sound(screen.gameObject);
        screen.mCanvas = Obj("Canvas");
        screen.txtPrice = Label("Coins", screen.mCanvas);
        GameObject list = Obj("Weapons", screen.mCanvas);
        screen.mWeapon = Obj("Info", list);
        for (int i = 1; i <= 6; i++)
        {
            // The loop variable is shared by every lambda; without this copy each weapon button
            // would call click(7), the value i holds after the loop.
            int state = i;
            // Weapons 1 to 6 pass their own number; 7 Home, 8 Store, 9 Start and 10 Upgrade follow
            // below.
            GameObject weapon = Btn("Weapon" + i, list, () => screen.click(state)).gameObject;
            Obj("Icon", weapon).AddComponent<Image>().sprite = new Sprite();
            // Mark and Lock start inactive, so "EQUIPPED" and "LOCKED" appear on screen only once
            // switched on.
            Label("Equipped", Obj("Mark", weapon, false), "EQUIPPED");
            Label("Locked", Obj("Lock", weapon, false), "LOCKED");
        }
        // Info: child 0 the details (icon, ten-step level bar, price, name), child 1 the upgrade
        // button and the damage and accuracy.
        GameObject details = Obj("Details", screen.mWeapon);
        Obj("Icon", details).AddComponent<Image>();
        GameObject bar = Obj("Level", details);
        for (int j = 0; j < 10; j++) Obj("Step" + j, bar).AddComponent<Image>();
        Label("Price", details);
        Label("Name", details);
        GameObject upgrade = Obj("UpgradePanel", screen.mWeapon);
        Label("UpgradeLabel", Btn("Upgrade", upgrade, () => screen.click(10)).gameObject, "UPGRADE");
        Label("Damage", upgrade);
        Label("Accurate", upgrade);
        Btn("Home", screen.mCanvas, () => screen.click(7));
        Btn("Store", screen.mCanvas, () => screen.click(8));
        Btn("Start", screen.mCanvas, () => screen.click(9));
        // Loading sits at the root, not under the canvas, and starts hidden.
        screen.mloading = Obj("Loading", null, false);
        Label("LoadingLabel", screen.mloading, "LOADING");
    }

    private static void StoreScene()
    {
        Store store = Obj("Store").AddComponent<Store>();
        store.clickSound = Sound(store.gameObject);
        store.txtStar = Label("Coins", store.gameObject);
        store.pnMap = Obj("Map", store.gameObject);
        Btn("Play", store.gameObject, store.clickPlay);
        Btn("Back", store.gameObject, store.clickBack);
        for (int i = 0; i < 4; i++)
        {
            // Copied for the same reason as state above, so the four buttons buy packs 0 to 3.
            int pack = i;
            Btn("Buy" + i, store.gameObject, () => store.clickPurchase(pack));
        }
    }

    private static void MainScene()
    {
        // Prefabs stays inactive, so the objects built under it are only templates for the pools
        // and launchers.
        GameObject prefabs = Obj("Prefabs", null, false);
        Obj("Global").AddComponent<Global>();
        Obj("SurfaceDetector").AddComponent<SurfaceDetector>();
        BoxCollider ground = Obj("Ground").AddComponent<BoxCollider>();
        // A box 1 high centred at y = -0.5 puts its top face at y = 0, and its 200 × 200 size
        // spans -100 to 100 on x and z.
        ground.center = new Vector3(0, -0.5f, 0);
        ground.size = new Vector3(200, 1, 200);

        // Root: child 0 the player rig that the map places (child 0 the camera with the weapons,
        // child 1 the body, child 2 where HEADSHOT shows).
        InitSprite init = Obj("Root").AddComponent<InitSprite>();
        GameObject rig = Obj("Player", init.gameObject);
        init.mPlayer = init.mPos = rig.transform;
        GameObject view = Obj("Camera", rig);
        view.tag = "MainCamera";
        view.transform.localPosition = new Vector3(0, -1, 0);
        view.AddComponent<Camera>();
        view.AddComponent<WeaponsManager>();
        GameObject body = Obj("Body", rig);
        body.tag = "Player";
        // Layer 2 is Unity's Ignore Raycast layer, so the camera's aiming ray in
        // Smallarms.MuzzleToCameraPoint passes through the player's own sphere.
        body.layer = 2;
        body.transform.localPosition = new Vector3(0, -2, 0);
        // Health.returnLive restores this maxHealth of 10 after save me.
        body.AddComponent<Health>().maxHealth = 10;
        body.GetComponent<Health>().painSound = Clip();
        // Health.PlayPainEffects fetches this AudioSource with GetComponent to play the pain
        // sound.
        Sound(body);
        body.AddComponent<PlayerMain>();
        body.AddComponent<SphereCollider>().radius = 1;
        // A trigger sphere, so ItemPickup.OnTriggerEnter fires when a pickup touches it; its tag
        // "Player" is what that method checks.
        body.GetComponent<SphereCollider>().isTrigger = true;
        // The headshot pool's copies become children of this anchor, 4 units ahead of the rig.
        GameObject headShotAnchor = Obj("HeadShotAnchor", rig);
        headShotAnchor.transform.localPosition = new Vector3(0, -1, 4);

        // The order of these six calls is the child order that WeaponsManager indexes, e.g.
        // KEY_EQUIT1 of 4 holds child 3, the Shotgun.
        Firearm("Pistol", view, FiringMode.Single, 600, 0.3f, 12, 0.5f);
        // A rate of 0.1 s gives 10 shots a second, so 30 rounds empty in 3 s before the 1.5 s
        // reload.
        Firearm("Rifle", view, FiringMode.Automatic, 150, 0.1f, 30, 1);
        Firearm("Crowbar", view, FiringMode.Single, 400, 0.5f, 100, 0).effectiveRange = 2.5f;
        Firearms shotgun = Firearm("Shotgun", view, FiringMode.Single, 100, 0.8f, 6, 4);
        shotgun.shotgunMode = true;
        shotgun.projectiles = 6;
        // Arrow and Rocket stay active themselves, held asleep only by the inactive Prefabs
        // parent.
        GameObject arrow = Obj("Arrow", prefabs);
        arrow.AddComponent<ItemPickup>().ammoIndex = 4;
        arrow.AddComponent<Arrow>().hitDamage = 800;
        arrow.GetComponent<CapsuleCollider>().radius = 0.1f;
        Launcher("Crossbow", view, 4, 10, arrow.GetComponent<Rigidbody>(), 200);
        Rocket rocket = Obj("Rocket", prefabs).AddComponent<Rocket>();
        rocket.explosionSound = Clip();
        rocket.GetComponent<Rigidbody>().useGravity = false;
        Launcher("RocketLauncher", view, 5, 4, rocket.GetComponent<Rigidbody>(), 0);

        AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
        audio.background = Sound(Obj("Background", audio.gameObject));
        audio.background.loop = true;
        audio.headshot = Sound(Obj("Headshot", audio.gameObject));
        audio.randomGhost = Sound(Obj("Ghost", audio.gameObject));
        audio.click = audio.dead = audio.live = audio.bloodSquirt = audio.dead2 = audio.dead3 = audio.win = Clip();

        // The HUD: labels, the controls, the pause and result panels.
        HudElements hud = Obj("HUD").AddComponent<HudElements>();
        hud.txtMission = Label("Mission", hud.gameObject);
        hud.txtCoin = Label("Coins", hud.gameObject);
        hud.pnControls = Obj("Controls", hud.gameObject);
        hud.damageIndicator = Obj("DamageIndicator", hud.gameObject, false);
        hud.damageIndicator.AddComponent<AutoDisable>().time = 1;
        init.pnPause = Obj("PausePanel", hud.gameObject, false);
        hud.pnResult = init.pnResult = Obj("Result", hud.gameObject, false);
        hud.txtResult = Label("Title", hud.pnResult);
        PointerListener pause = Pointer("Pause", hud.pnControls, 4, rig, init.pnPause);
        init.txtPause = pause.gameObject.AddComponent<Text>();
        init.txtPause.text = "PAUSE";
        Pointer("Fire", hud.pnControls, 1, rig, init.pnPause);
        Pointer("Switch", hud.pnControls, 2, rig, init.pnPause);
        Pointer("Zoom", hud.pnControls, 3, rig, init.pnPause);
        Label("ResumeLabel", Pointer("Resume", init.pnPause, 5, rig, init.pnPause).gameObject, "PLAY");
        init.txtSound = Label("SoundLabel", Pointer("Sound", init.pnPause, 6, rig, init.pnPause).gameObject);
        init.txtMusic = Label("MusicLabel", Pointer("Music", init.pnPause, 7, rig, init.pnPause).gameObject);
        init.txtQuality = Label("QualityLabel", Pointer("Quality", init.pnPause, 11, rig, init.pnPause).gameObject);
        Pointer("Home", init.pnPause, 8, rig, init.pnPause);
        hud.txtNext = Label("SaveMeLabel", Pointer("SaveMe", hud.pnResult, 9, rig, init.pnPause).gameObject);
        Pointer("Weapons", hud.pnResult, 10, rig, init.pnPause);
        Pointer("Home", hud.pnResult, 8, rig, init.pnPause);

        // The pools and their prefabs: the zombies' copies are the only children of "Enemies".
        ObjectPoolerManager pools = Obj("Pools").AddComponent<ObjectPoolerManager>();
        GameObject enemies = Obj("Enemies");
        // Level, health, speed and scale rise together, e.g. level 3 has 400 health at 1.5 times
        // the size.
        pools.enemy1Pooler = Pool(Zombie(prefabs, 1, 60, 0.3f, 1), enemies);
        pools.enemy2Pooler = Pool(Zombie(prefabs, 2, 120, 0.35f, 1.2f), enemies);
        pools.enemy3Pooler = Pool(Zombie(prefabs, 3, 400, 0.2f, 1.5f), enemies);
        pools.blood1Pooler = Pool(Effect("Blood1", prefabs), pools.gameObject);
        pools.blood2Pooler = Pool(Effect("Blood2", prefabs), pools.gameObject);
        pools.blood3Pooler = Pool(Effect("Blood3", prefabs), pools.gameObject);
        GameObject shell = Effect("Shell", prefabs);
        shell.AddComponent<Rigidbody>();
        pools.shellPooler = Pool(shell, pools.gameObject);
        GameObject text = Effect("HeadShot", prefabs);
        text.AddComponent<Text>().text = "HEADSHOT";
        // Copies of this inactive Text are not printed by Host.Screen until the pool switches one
        // on.
        pools.txtHeadShotPooler = Pool(text, headShotAnchor);
        // GameObject.Find skips inactive objects, so this "Sound" template does not compete with
        // the pause panel's "Sound" pointer.
        GameObject sound = Obj("Sound", prefabs, false);
        sound.AddComponent<AudioSource>();
        pools.AudioPooler = Pool(sound, pools.gameObject);
    }

    private static Firearms Firearm(string name, GameObject view, FiringMode mode, float damage, float rate, int ammo, float spread)
    {
        Firearms weapon = Weapon<Firearms>(name, view, mode, rate, ammo, spread);
        weapon.damage = damage;
        Obj("shellOuter", weapon.gameObject);
        return weapon;
    }

    private static void Launcher(string name, GameObject view, int ammoIndex, int ammo, Rigidbody projectile, float force)
    {
        // Launchers fire in Single mode, once a pull and at most once a second.
        Launchers weapon = Weapon<Launchers>(name, view, FiringMode.Single, 1, ammo, 0.5f);
        weapon.projectiles = new Launchers.Projectile[] { new Launchers.Projectile { ammoIndex = ammoIndex, currentAmmo = ammo, projectile = projectile, projectileOutForce = force } };
    }

    private static T Weapon<T>(string name, GameObject view, FiringMode mode, float rate, int ammo, float spread) where T : Smallarms
    {
        T weapon = Obj(name, view).AddComponent<T>();
        weapon.firingMode = mode;
        weapon.rateOfFire = rate;
        // The magazine starts full; Smallarms refills it to this maxAmmo 1.5 s after the last
        // round.
        weapon.currentAmmo = weapon.maxAmmo = ammo;
        weapon.reloadTime = 1.5f;
        weapon.spread = spread;
        weapon.shotSound = Clip();
        Sound(weapon.gameObject);
        // Smallarms looks up this child by the name "projectileOuter" and aims it as the muzzle.
        Obj("projectileOuter", weapon.gameObject);
        return weapon;
    }

    private static PointerListener Pointer(string name, GameObject parent, int state, GameObject rig, GameObject pnPause)
    {
        PointerListener pointer = Obj(name, parent).AddComponent<PointerListener>();
        // The state number is the only thing that tells the listeners apart, e.g. 9 is the
        // result's button whose label HudElements.showResult sets.
        pointer.state = state;
        pointer.mFirstPerson = rig;
        pointer.pnPause = pnPause;
        return pointer;
    }

    private static ObjectPooler Pool(GameObject prefab, GameObject parent)
    {
        return new ObjectPooler { pooledObject = prefab, parent = parent.transform };
    }

    private static GameObject Effect(string name, GameObject prefabs)
    {
        // The effect is inactive, so its copies start inactive; ObjectPooler reuses a copy once it
        // is switched off again.
        GameObject effect = Obj(name, prefabs, false);
        effect.AddComponent<AutoDisable>().time = 1;
        return effect;
    }

    /// <summary>
    /// A zombie: its health bar, a body (tagged Enemy) and a head with a Health each, and the
    /// attack collider, as large as the body so that both reach the player together.
    /// </summary>
    private static GameObject Zombie(GameObject prefabs, int level, int health, float speed, float size)
    {
        GameObject zombie = Obj("Zombie" + level, prefabs, false);
        // Scaling the root scales every collider below, e.g. at size 1.5 the 2.2 high body box
        // becomes 3.3 high.
        zombie.transform.localScale = Vector3.one * size;
        zombie.AddComponent<Animator>();
        Enemy enemy = zombie.AddComponent<Enemy>();
        enemy.level = level;
        enemy.heath = health;
        enemy.speed = speed;
        enemy.mGoHeathBar = Obj("HealthBar", zombie, false);
        GameObject body = Obj("Body", zombie);
        body.tag = "Enemy";
        // A body hit has stateBody 1, which SurfaceDetector turns into blood 1; Health forwards
        // the damage to this Enemy through GetComponentInParent.
        body.AddComponent<Health>().stateBody = 1;
        BoxCollider box = body.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(2, 2.2f, 2);
        GameObject head = Obj("Head", zombie);
        head.AddComponent<Health>().stateBody = 2;
        // The default radius 0.5 around y 2.5 spans 2.0 to 3.0, overlapping the top of the body
        // box at 2.1.
        head.AddComponent<SphereCollider>().center = new Vector3(0, 2.5f, 0);
        GameObject attack = Obj("Attack", zombie);
        attack.tag = "Attack";
        // On the Ignore Raycast layer, aiming rays pass through the attack box to the body and
        // head.
        attack.layer = 2;
        box = attack.AddComponent<BoxCollider>();
        box.center = new Vector3(0, 1, 0);
        box.size = new Vector3(2, 2.2f, 2);
        return zombie;
    }
}
