/*
 * Builds the menu and ride scenes in code and wires each script's fields to new objects and blank
 * named assets. Child and its wrappers Add and Label put an object at an exact child index by
 * padding with fillers, so each parent's children must be made in rising index order. Menu sets up
 * Home's object, its showroom and two menu canvases. Ride builds RoadMove, then the bike with
 * rider bones, three bodies, pose targets and camera, then the cars and both canvases. Last, it
 * takes the speed label and showroom panels from the canvas that suits the screen's shape.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the two scenes as the scripts find them: only the objects that they look up by child
    /// index or bind through their fields, named after those fields, with blank art and sound.
    /// Fillers named "-" only keep the child indices that the scripts read.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Four lane x positions, 5 units apart; one array object serves as both RoadMove.x_pos and
        /// BikeMove.x_pos, so a change made through either is seen by both.
        /// </summary>
        public static readonly float[] Lanes = { -7.5f, -2.5f, 2.5f, 7.5f };
        /// <summary>
        /// Car speeds in car order: entry 0 becomes Car1Speed and entry 9 becomes Car10Speed.
        /// </summary>
        static readonly float[] CarSpeeds = { 2, 3, 2.5f, 4, 3.5f, 2, 3, 4, 2.5f, 3.5f };

        static GameObject Obj(string name, Transform parent = null, bool active = true)
        {
            var o = new GameObject(name);
            o.transform.parent = parent;
            o.SetActive(active);
            return o;
        }

        /// <summary>The child at the given index of parent, after fillers for the indices below it.</summary>
        static GameObject Child(GameObject parent, int index, string name, bool active = true)
        {
            // Pads the parent with "-" fillers until the new object will sit at index: a parent
            // with one child and index 4 gets fillers at 1, 2 and 3. If the parent already has
            // index or more children, no filler is added and the object lands at the end. Calls on
            // one parent must therefore go in rising index order.
            while (parent.transform.childCount < index)
                Obj("-", parent.transform);
            return Obj(name, parent.transform, active);
        }

        static T Add<T>(GameObject parent, int index, string name, bool active = true) where T : Component, new() =>
            Child(parent, index, name, active).AddComponent<T>();

        static Text Label(GameObject parent, int index, string name)
        {
            GameObject o = Child(parent, index, name);
            o.AddComponent<RectTransform>();
            return o.AddComponent<Text>();
        }

        static AudioSource Source(string name) => Obj(name).AddComponent<AudioSource>();
        /// <summary>
        /// Assets are bare instances with only a name, and that name is what Program.Show prints
        /// for clips, sprites and textures.
        /// </summary>
        static T Asset<T>(string name) where T : Object, new() => new T { name = name };
        static Sprite[] OnOff() => new[] { Asset<Sprite>("OnOffbtn[0]"), Asset<Sprite>("OnOffbtn[1]") };

        static GameObject[] Bodies(Transform parent)
        {
            // Only body 0 starts active, so at first Show's bike line names allBikeBody0.
            var bodies = new GameObject[3];
            for (int i = 0; i < 3; i++)
                bodies[i] = Obj("allBikeBody" + i, parent, i == 0);
            return bodies;
        }

        /// <summary>Sound and music buttons at children 2 and 3 of the settings panel's first child.</summary>
        static void SettingButtons(GameObject settingPanel)
        {
            // Buttons is child 0 of the settings panel; fillers at 0 and 1 put SoundBtn at 2 and
            // MusicBtn at 3, each with an Image beside its Button.
            GameObject buttons = Child(settingPanel, 0, "Buttons");
            Add<Button>(buttons, 2, "SoundBtn").gameObject.AddComponent<Image>();
            Add<Button>(buttons, 3, "MusicBtn").gameObject.AddComponent<Image>();
        }

        /// <summary>Scene 1: Home and HomePanel with both canvases.</summary>
        public static void Menu()
        {
            // Home and HomePanel share one object, so a Host.Send to it reaches both.
            GameObject o = Obj("Home");
            Home home = o.AddComponent<Home>();
            o.AddComponent<HomePanel>();
            // audioSource shares Home's object, while audioSource1 gets its own root object.
            home.audioSource = o.AddComponent<AudioSource>();
            home.audioSource1 = Source("audioSource1");
            home.MainMenuSound = Asset<AudioClip>("MainMenuSound");
            home.SelectMotoSound = Asset<AudioClip>("SelectMotoSound");
            home.ButtonClick = Asset<AudioClip>("ButtonClick");
            home.OnOffbtn = OnOff();
            home.emptyProgressBar = Asset<Texture2D>("emptyProgressBar");
            home.fullProgressBar = Asset<Texture2D>("fullProgressBar");
            home.allBikeBody = Bodies(Obj("ShowRoom").transform);
            home.Camera2 = Obj("Camera2").AddComponent<Camera>();
            // In the menu Camera2 carries the MainCamera tag; in the ride Camera1 carries it, and
            // Camera2 starts inactive.
            home.Camera2.gameObject.tag = "MainCamera";
            home.IphoneCanvas = MenuCanvas("IphoneCanvas");
            home.IpadCanvas = MenuCanvas("IpadCanvas");
        }

        static Canvas MenuCanvas(string name)
        {
            GameObject canvas = Obj(name);
            // Loader, child 0, starts hidden; its Loading label is its own child 0.
            GameObject loader = Child(canvas, 0, "Loader", false);
            Label(loader, 0, "Loading");
            GameObject homePanel = Child(canvas, 1, "HomePanel");
            // The settings panel is HomePanel's child 5, after fillers 0 to 4, and starts hidden.
            SettingButtons(Child(homePanel, 5, "SettingPanel", false));
            // The select panel starts hidden and holds the start button at 2, four labels at 4 to
            // 7 and the lock image at 9; fillers take 0, 1, 3 and 8.
            GameObject select = Child(canvas, 2, "SelectMotoPanel", false);
            Add<Button>(select, 2, "StartBtn");
            Label(select, 4, "HigherScoreTextNum");
            Label(select, 5, "ScoreLbl");
            Label(select, 6, "colon");
            Label(select, 7, "ScoreNum");
            Add<Image>(select, 9, "Lock").sprite = Asset<Sprite>("Lock");
            Child(canvas, 3, "InterNet_panel", false);
            Child(canvas, 4, "GameCenter_error_panel", false);
            Child(canvas, 5, "QuitTExt", false);
            return canvas.AddComponent<Canvas>();
        }

        /// <summary>
        /// Scene 2: RoadMove first, so that its Awake and Start run before BikeMove.Start, then the
        /// bike, the ten cars and both canvases.
        /// </summary>
        public static void Ride()
        {
            GameObject road = Obj("RoadMove");
            RoadMove rm = road.AddComponent<RoadMove>();
            rm.audioSource = road.AddComponent<AudioSource>();
            rm.BackGroundSound = Asset<AudioClip>("BackGroundSound");
            rm.audioSource_Bike_start = Source("audioSource_Bike_start");
            rm.StartBikeSound = Asset<AudioClip>("StartBikeSound");
            rm.audioSource_Bike_sound_cont = Source("audioSource_Bike_sound_cont");
            rm.BikeSoundcont = Asset<AudioClip>("BikeSoundcont");
            rm.CountDown_AudioSource = Source("CountDown_AudioSource");
            rm.audioSource_Bike_accelarator = Source("audioSource_Bike_accelarator");
            rm.Bikeaccelarator = Asset<AudioClip>("Bikeaccelarator");
            rm.audioSource_Bike_accelarator1 = Source("audioSource_Bike_accelarator1");
            rm.Bikeaccelarator1 = Asset<AudioClip>("Bikeaccelarator1");
            rm.audioSource_BtnClick = Source("audioSource_BtnClick");
            rm.Btn_click = Asset<AudioClip>("Btn_click");
            rm.OnOffbtn = OnOff();
            rm.x_pos = Lanes;
            rm.BottomColliderObject = Obj("BottomColliderObject");
            // The ride's ShowRoom and Camera2 start inactive, unlike the menu's.
            rm.ShowRoom = Obj("ShowRoom", null, false);
            rm.Sky = Obj("Sky");
            rm.City_obj = Obj("City_obj");
            rm.DirectionLight = Obj("DirectionLight").AddComponent<Light>();
            rm.Camera2 = Obj("Camera2", null, false).AddComponent<Camera>();

            GameObject bike = Obj("Bike");
            BikeMove bm = bike.AddComponent<BikeMove>();
            rm.BM = bm;
            bm.RM = rm;
            // Kinematic, so Host.Frame's velocity step never moves the bike; its BoxCollider is
            // set as a trigger.
            bike.AddComponent<Rigidbody>().isKinematic = true;
            bike.AddComponent<AudioSource>();
            bike.AddComponent<BoxCollider>().isTrigger = true;
            // BottomCollider and RoadMove's BottomColliderObject are one object.
            bm.BottomCollider = rm.BottomColliderObject;
            bm.fullProgressBar = Asset<Texture2D>("fullProgressBar");
            bm.audiosource_bike_crash = Source("audiosource_bike_crash");
            bm.bike_crash_Sound = Asset<AudioClip>("bike_crash_Sound");
            bm.ManDeathAudioSource = Source("ManDeathAudioSource");
            bm.ManDeathAudio = Asset<AudioClip>("ManDeathAudio");
            bm.lighting = Asset<Material>("lighting");
            bm.lighting_off = Asset<Material>("lighting_off");
            bm.x_pos = Lanes;
            // The bike's children must be made in this order: Rider 0, Bikes 1, PoseTargets 2,
            // Camera1 3.
            Rider(bm, Child(bike, 0, "Rider"));
            Bikes(rm, bm, Child(bike, 1, "Bikes"));
            Targets(bm, bike);
            rm.Camera1 = Add<Camera>(bike, 3, "Camera1");
            rm.Camera1.gameObject.tag = "MainCamera";
            rm.Camera1.transform.localPosition = new Vector3(0, 3, -8);
            Cars(rm, bm);

            rm.IphoneCanvas = RideCanvas("IphoneCanvas");
            rm.IpadCanvas = RideCanvas("IpadCanvas");
            // Inspector references into the canvas that this screen uses: the speedometer's label and
            // the showroom's panels.
            Transform hud = ((float)Screen.height / Screen.width <= 1.4f ? rm.IpadCanvas : rm.IphoneCanvas).transform;
            // hud was picked by height over width as a float. The 1080 by 1920 default gives 1.78
            // and picks IphoneCanvas, while 1536 by 2048 gives 1.33 and picks IpadCanvas; integer
            // division would give 1 for both and pick the iPad canvas. Its child 2's child 1 is
            // the SpeedText label, and children 16 and 17 are the hidden showroom panels.
            rm.SpeedText = hud.GetChild(2).GetChild(1).GetComponent<Text>();
            rm.SelectMotoPanel = hud.GetChild(16).gameObject;
            rm.HomePanel = hud.GetChild(17).gameObject;
        }

        /// <summary>The rider's bones that BikeMove poses and hands to physics on a crash.</summary>
        static void Rider(BikeMove bm, GameObject rider)
        {
            // Bones are kinematic Rigidbody children of Rider, so Host.Frame's velocity step
            // leaves them in place while they stay kinematic.
            Transform Bone(string name)
            {
                GameObject o = Obj(name, rider.transform);
                o.AddComponent<Rigidbody>().isKinematic = true;
                return o.transform;
            }
            bm.hips = Bone("hips");
            bm.spine = Bone("spine");
            bm.head = Bone("head");
            bm.LeftSholder = Bone("LeftSholder");
            bm.leftArm = Bone("leftArm");
            bm.LeftForeArm = Bone("LeftForeArm");
            bm.leftHandIndex1 = Bone("leftHandIndex1");
            bm.RightSholder = Bone("RightSholder");
            bm.RightArm = Bone("RightArm");
            bm.RightForeArm = Bone("RightForeArm");
            bm.RightHandIndex1 = Bone("RightHandIndex1");
            bm.LeftUpLeg = Bone("LeftUpLeg");
            bm.leftleg = Bone("leftleg");
            bm.leftFoot = Bone("leftFoot");
            bm.rightUpLeg = Bone("rightUpLeg");
            bm.rightleg = Bone("rightleg");
            bm.rightFoot = Bone("rightFoot");
        }

        /// <summary>
        /// Three bike bodies: each a Rigidbody with its five pose markers (hips, left foot, left hand,
        /// right foot, right hand) under its first child, two wheels and its exhausts.
        /// </summary>
        static void Bikes(RoadMove rm, BikeMove bm, GameObject bikes)
        {
            rm.allBikeBody = Bodies(bikes.transform);
            // Two wheels per body: body i owns Wheels[2i] and Wheels[2i+1], so body 2 holds 4 and
            // 5.
            bm.Wheels = new Transform[6];
            rm.ps = new ParticleSystem[5];
            // Exhausts are numbered across bodies: body 0 gets ps 0 and 1, body 1 only ps 2, and
            // body 2 ps 3 and 4, filling the five slots exactly.
            int exhaust = 0;
            for (int i = 0; i < 3; i++)
            {
                GameObject body = rm.allBikeBody[i];
                body.AddComponent<Rigidbody>().isKinematic = true;
                body.AddComponent<MeshRenderer>();
                // Markers is each body's child 0, made before its wheels and exhausts.
                GameObject markers = Child(body, 0, "Markers");
                // Seat height rises per body, 1.0, 1.1 and 1.2, with the hands 0.2 above it and
                // the feet at 0.4.
                float seat = 1 + 0.1f * i;
                Vector3[] pose = { new Vector3(0, seat, -0.3f), new Vector3(-0.3f, 0.4f, 0), new Vector3(-0.4f, seat + 0.2f, 0.6f), new Vector3(0.3f, 0.4f, 0), new Vector3(0.4f, seat + 0.2f, 0.6f) };
                string[] names = { "hips", "leftFoot", "leftHand", "rightFoot", "rightHand" };
                for (int m = 0; m < 5; m++)
                    Obj(names[m], markers.transform).transform.localPosition = pose[m];
                bm.Wheels[2 * i] = Obj("Wheels[" + 2 * i + "]", body.transform).transform;
                bm.Wheels[2 * i + 1] = Obj("Wheels[" + (2 * i + 1) + "]", body.transform).transform;
                for (int e = i == 1 ? 1 : 2; e > 0; e--, exhaust++)
                    rm.ps[exhaust] = Obj("ps[" + exhaust + "]", body.transform).AddComponent<ParticleSystem>();
            }
        }

        /// <summary>The pose targets that BikeMove.Start places on the chosen body and Update follows.</summary>
        static void Targets(BikeMove bm, GameObject bike)
        {
            // PoseTargets must be the bike's child 2, after Bikes and before Camera1.
            Transform targets = Child(bike, 2, "PoseTargets").transform;
            // Only sets 0, 1 and 3 are built, five targets each, in the order hips, left foot,
            // left hand, right foot, right hand.
            Transform T(string name) => Obj(name, targets).transform;
            (bm.hipsPosition0, bm.leftFootPosition0, bm.leftHandPosition0, bm.rightFootPosition0, bm.rightHandPosition0) =
                (T("hipsPosition0"), T("leftFootPosition0"), T("leftHandPosition0"), T("rightFootPosition0"), T("rightHandPosition0"));
            (bm.hipsPosition1, bm.leftFootPosition1, bm.leftHandPosition1, bm.rightFootPosition1, bm.rightHandPosition1) =
                (T("hipsPosition1"), T("leftFootPosition1"), T("leftHandPosition1"), T("rightFootPosition1"), T("rightHandPosition1"));
            (bm.hipsPosition3, bm.leftFootPosition3, bm.leftHandPosition3, bm.rightFootPosition3, bm.rightHandPosition3) =
                (T("hipsPosition3"), T("leftFootPosition3"), T("leftHandPosition3"), T("rightFootPosition3"), T("rightHandPosition3"));
        }

        /// <summary>
        /// Ten cars ahead of the bike, named so that the fourth character is '0'..'9', each with its
        /// overlap box ahead of it and its two indicators.
        /// </summary>
        static void Cars(RoadMove rm, BikeMove bm)
        {
            var cars = new GameObject[10];
            bm.Left_side_light = new Renderer[10];
            bm.Right_side_light = new Renderer[10];
            for (int i = 0; i < 10; i++)
            {
                GameObject car = cars[i] = Obj("Car" + i);
                // The cars stand in one column at x 0, 30 apart from z 60: car 0 at 60 and car 9
                // at 330.
                car.transform.localPosition = new Vector3(0, 0, 60 + 30 * i);
                car.transform.localScale = new Vector3(2, 1.5f, 4);
                car.AddComponent<MeshRenderer>();
                // Not kinematic, unlike the bike, so Host.Frame moves each car by its velocity on
                // every fixed step.
                car.AddComponent<Rigidbody>();
                // Both indicators start with the off material and a disabled Halo, so Program.Lit
                // reports neither as lit.
                bm.Left_side_light[i] = Indicator(car, "Left_side_light", -1, bm.lighting_off);
                bm.Right_side_light[i] = Indicator(car, "Right_side_light", 1, bm.lighting_off);
            }
            (rm.car1, rm.car2, rm.car3, rm.car4, rm.car5, rm.car6, rm.car7, rm.car8, rm.car9, rm.car10) =
                (cars[0], cars[1], cars[2], cars[3], cars[4], cars[5], cars[6], cars[7], cars[8], cars[9]);
            (rm.Car1Speed, rm.Car2Speed, rm.Car3Speed, rm.Car4Speed, rm.Car5Speed, rm.Car6Speed, rm.Car7Speed, rm.Car8Speed, rm.Car9Speed, rm.Car10Speed) =
                (CarSpeeds[0], CarSpeeds[1], CarSpeeds[2], CarSpeeds[3], CarSpeeds[4], CarSpeeds[5], CarSpeeds[6], CarSpeeds[7], CarSpeeds[8], CarSpeeds[9]);
            // A second pass is needed because CarRender needs all ten cars made; FindAll runs at
            // once, so the lambda reads i while it is still this car's index.
            for (int i = 0; i < 10; i++)
            {
                IgnoreCarCollision c = cars[i].AddComponent<IgnoreCarCollision>();
                c.BM = bm;
                c.RM = rm;
                GameObject protect = Obj("OverLapProtect", cars[i].transform);
                protect.transform.localPosition = new Vector3(0, 0, 6);
                protect.transform.localScale = new Vector3(2, 1.5f, 8);
                c.OverLapProtect = protect.AddComponent<MeshRenderer>();
                // CarRender holds the other nine cars, never the car itself.
                c.CarRender = System.Array.FindAll(cars, other => other != cars[i]);
            }
        }

        static Renderer Indicator(GameObject car, string name, float side, Material off)
        {
            GameObject o = Obj(name, car.transform);
            // side is -1 for left and 1 for right; the light sits 0.5 up and 2 back in the car's
            // local space.
            o.transform.localPosition = new Vector3(side, 0.5f, -2);
            o.AddComponent<Halo>().enabled = false;
            Renderer r = o.AddComponent<MeshRenderer>();
            r.material = off;
            return r;
        }

        /// <summary>Children 0-15 as RoadMove.Awake reads them, the same on both canvases, then the showroom's panels.</summary>
        static Canvas RideCanvas(string name)
        {
            GameObject canvas = Obj(name);
            Child(canvas, 0, "rightUi");
            Child(canvas, 1, "LeftUi");
            GameObject speedo = Child(canvas, 2, "SpeedoMeter");
            Child(speedo, 0, "thisSpeedo");
            Label(speedo, 1, "SpeedText");
            Child(canvas, 4, "Round");
            GameObject bar = Child(canvas, 5, "Progressbar");
            Text boost = Label(bar, 0, "ScoreBoost");
            GameObject pb = Child(bar, 1, "PB");
            pb.AddComponent<RectTransform>();
            pb.AddComponent<Animator>();
            // ProgressBarHandle on PB gets the ScoreBoost label, which is PB's sibling at index 0.
            pb.AddComponent<ProgressBarHandle>().ScoreBoost = boost;
            // Score is an Image, with ScoreText at child 1 after a filler.
            GameObject score = Add<Image>(canvas, 6, "Score").gameObject;
            Label(score, 1, "ScoreText");
            // GameOverPanel starts hidden; each score label is child 0 of YourScore (5) or
            // HighScore (7).
            GameObject over = Child(canvas, 7, "GameOverPanel", false);
            Label(Child(over, 5, "YourScore"), 0, "YourScorenum");
            Label(Child(over, 7, "HighScore"), 0, "HighScoreNUm");
            Add<Button>(canvas, 8, "cameraBtn");
            Child(canvas, 9, "PauseBtn");
            // PausePanel starts hidden, with its hidden settings panel at 4 and its hidden quit
            // panel at 6.
            GameObject pause = Child(canvas, 10, "PausePanel", false);
            SettingButtons(Child(pause, 4, "SettingPanel", false));
            Child(pause, 6, "Quit_Panel", false);
            Label(Child(canvas, 11, "LoaderPanel"), 1, "Loading");
            Label(canvas, 12, "GetRedyText");
            Label(canvas, 13, "countdownnum");
            GameObject bonus = Child(canvas, 14, "BonusPt", false);
            bonus.AddComponent<Text>();
            bonus.AddComponent<Animator>();
            Child(canvas, 15, "QuitTExt", false);
            // Ride reads children 16 and 17 back as SelectMotoPanel and HomePanel; both start
            // hidden.
            Child(canvas, 16, "SelectMotoPanel", false);
            Child(canvas, 17, "HomePanel", false);
            return canvas.AddComponent<Canvas>();
        }
    }
}
