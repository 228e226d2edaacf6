/*
 * Holds the scene references and per-level state for a level-based baby-care game, and drives each
 * level's timed actions. InitLevel calls ResetAllObjects to put every prop, flag and sound back to
 * a baseline, then switches on only what the chosen level uses. The public Start* methods move the
 * player to a fixed pose, start a hand animation and reset the progress bar. Update then advances
 * the shared progress field each frame until the matching Show*Progress method finishes the step,
 * restores the saved pose and shows the next task message. Completion goes through
 * ShowCompleteDialog, and pausing records which sounds and baby animations were running so resume
 * can restart them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Obi;
using UnityEngine.Events;
using ControlFreak2;

public class ReferenceManager : Singleton<ReferenceManager>
{

    /// <summary>
    /// The object the hands currently hold, set through SetBabyItem and read by name checks such as
    /// "Powder", "handSpoon", "milk_pickup" and "coffeeMug". It is kept apart from HasBabyItem, so
    /// code that gives or takes an item has to update both; ResetAllObjects clears both together.
    /// </summary>
    GameObject BabyItem = null;

    public Transform HandsOrigen;
    /// <summary>
    /// True while the hands hold an item. Several completion steps clear this without touching
    /// BabyItem, so BabyItem can still name the last item while this is false.
    /// </summary>
    public bool HasBabyItem = false;
    /// <summary>
    /// Armed by OnThrowObject and consumed by ThrowObject on a later Update, which spawns the
    /// thrown diaper once and clears the flag again.
    /// </summary>
    public bool isThrowable = false;
    public bool isThrownToBasket = false;
    public bool isCleanDiapperPickedUp = false;
    /// <summary>
    /// One bar shared by every timed action. The Show*Progress methods write progress into it,
    /// while OnBartendingEnd2 and OnCerilacFeed write powderLevel into it instead.
    /// </summary>
    public Slider progressbar;
    public Slider healthBar;
    public Slider poopBar;
    public Text progressText;
    public Text healthText;
    public Text poopText;
    public Text currentTaskMsg;
    public Text dialogTitleTxt;
    public Text msgTxt;
    public Text dialogCompleteTitle;
    public Text dialogCompleteMsg;
    public GameObject mgsDialog;
    public GameObject MsgCanvas;
    public GameObject ProgressPanel;
    public GameObject MsgCompleteDialog;
    public GameObject currenTaskContent;
    public GameObject gameOverPanel;
    public GameObject gameFinishPanel;

    public string[][] gameMsgs;

    /// <summary>
    /// Sprites for the Use button, picked by fixed index in onItemHit.
    /// </summary>
    public Sprite[] images;
    /// <summary>
    /// Path objects shown one at a time by activatePath; ResetAllObjects hides all of them.
    /// </summary>
    public GameObject[] levelPaths;
    int previousLevel = -1;
    /// <summary>
    /// Zero-based level index. The level dialog shows it plus one, and the per-level tables here
    /// (levelstartingPositions, fpsRotations, levelTimes) and the MsgArray lists are indexed by it.
    /// </summary>
    public int currentLevel = 0;

    public GameObject btnDrop;
    public GameObject btnUse;
    /// <summary>
    /// Index treated as the end of the game: InitLevel runs the normal level setup only below it,
    /// and shows the finish panel when given exactly this value. With 14, levels 0 to 13 are
    /// playable.
    /// </summary>
    public int maxLevelNo = 14;

    public FPSRigidBodyWalker playerRigidBodyWalker;
    public GameObject fpsPlayer;
    public GameObject weaponCamera;
    public GameObject fpsMain;
    public GameObject fpsCamera;
    public GameObject hands;
    public Animator handsAnim;
    public GameObject feederKitchen;
    public GameObject baby, baby2;
    public Animator babyAnim, babyAnim2, babyChairAnim, babyAnimHand, babyAnimWashroom;
    public GameObject feederHands;
    public GameObject feederCrib, feederCribe2;
    public GameObject feaderDoubleShaded;
    public GameObject choosniKitchen;
    public GameObject choosniHands;
    public GameObject choosnCrib, choosniCrib2;
    public GameObject diapperDrawer, diapper1, diapper2, diapper3;
    public GameObject diapperCollider, faceCollider, diapperHand, diapperCrib;
    public Texture2D diaperTexture;
    public Animator drawerAnim, fridgeAnim1, fridgeAnim2;


    //------------- Milk Liquid Laddle
    public GameObject milkKitchen, milkHand;
    /// <summary>
    /// isAddingMilk is true while ShowMilkingProgress fills the bar; once isMilkAdded is set,
    /// StartMilkAnim will not start another pour.
    /// </summary>
    public bool isAddingMilk, isMilkAdded;


    //------------- Powder Atomizer
    public GameObject powder;
    /// <summary>
    /// Step counter shared by powdering and spoon feeding. Each step adds 0.25, so four steps take
    /// it from 0 to 1 and finish the action.
    /// </summary>
    public float powderLevel = 0;
    public GameObject powderHands;
    public ParticleSystem powderEffect;
    /// <summary>
    /// Set when a powder step starts and cleared by OnBartendingEnd, so startPowderAnim ignores new
    /// requests in between.
    /// </summary>
    public bool powdering = false;

    //------------- Babay Toys 
    public GameObject drawer;
    public bool isWashed = false;
    public bool hasBabyDiaper = false;
    public bool isDiaperCleen = false;
    public GameObject[] handToys;
    public GameObject[] babyToys;
    public GameObject[] roomToys;
    public int selectedToyId = -1;
    public int previousSelectedToyId = -1;
    public bool isToy = false;
    /// <summary>
    /// Chosen by GenerateRandomToyId for level 6 and used to insert the toy name into the level and
    /// error messages.
    /// </summary>
    public int RequiredToyId = 0;
    public Transform[] fpsPlayerLevelPositions;
    public GameObject handTransform;
    public GameObject diapperFrefab;

    /// <summary>
    /// One value shared by every timed action. ShowProgressBar resets it to 0, the Show*Progress
    /// methods add to it each frame and finish at 1, and the pooping step counts it down from 1 to
    /// 0 instead. Two timed actions running at once would both change it.
    /// </summary>
    public float progress;
    //'____________ health Bar
    public float HungerLevel = 0.05f;
    

    /// <summary>
    /// Set by StartThrowAnim; ThrowObject aims the thrown diaper at this transform's position.
    /// </summary>
    Transform basketTarget;


    //'_______ Feeding Level
    public bool isFeederCleen = false;
    public GameObject[] foods;
    public GameObject healthProgress;
    /// <summary>
    /// Set by OnMsgPositiveBtnClick when level 3 starts and cleared by ShowCompleteDialog and
    /// ResetAllObjects.
    /// </summary>
    public bool isHealthLevel = false;


    //____________ Pooping Level
    public GameObject poopProgress;
    /// <summary>
    /// isPooping drives ShowPoopingProgress; isPooped and isPoopFlushed record the finished steps,
    /// and ResetAllObjects clears all three.
    /// </summary>
    public bool isPooping = false;
    public bool isPooped = false;
    public bool isPoopFlushed = false;
    public GameObject HandsWashObject;

    public GameObject poopToilet;
    public GameObject poopPosition;

    /// <summary>
    /// isWashingHand drives showHandwashProgress; isHandWashed stops StartWashHandAnim from running
    /// again and is read by showErrorMsg in level 1.
    /// </summary>
    public bool isWashingHand = false;
    public bool isHandWashed = false;
    /// <summary>
    /// Only the level 5 branch of InitLevel sets this; StartPoopAnim does nothing while it is
    /// false.
    /// </summary>
    public bool wanaPoop = false;



    //-----------start end colors
    public Transform prevFpsPosition;

    /// <summary>
    /// Progress bar fill colours, chosen every frame in SetProgressColors: pEndColor when the bar
    /// is full, pStartColor otherwise.
    /// </summary>
    public Color pStartColor;
    public Color pEndColor;
    public Image progressImage;
    public Image healthImage;
    public Image poopImage;
    public GameObject[] mapPoints;

    public Transform WashPosition;
    public GameObject HomeMenu;
    public GameObject PauseMenu;
    public GameObject LevelMenu;

    /// <summary>
    /// Set by OnButtonPause and cleared by OnButtonResume, InitLevel and onButtonExit. Every
    /// Show*Progress method and the tub filling skip their update while it is true, so progress
    /// holds still during a pause.
    /// </summary>
    public bool isPaused = false;
    /// <summary>
    /// Each was* flag records that a sound was playing when PauseAllSounds stopped it, so
    /// OnButtonResume restarts only those sounds and clears each flag as it does.
    /// </summary>
    public bool wasPlayingBabyHappy2 = false;
    public bool wasPlayingWater3 = false;
    public bool wasPoopPlaying = false;
    public bool wasFartPlaying = false;
    public bool wasCryingPlaying = false;

    public bool isFeederCoverOffed = false;
    public bool isMilkCoverOffed = false;
    /// <summary>
    /// Highest unlocked level index. ShowCompleteDialog raises it by one only when the level just
    /// finished equals it.
    /// </summary>
    public int MaxCompletedLevel = 0;
    /// <summary>
    /// The hands' local position and the x, y and z components of their local rotation quaternion,
    /// stored by startPowderAnim.
    /// </summary>
    public float preX, preY, preZ, preRX, preRY, preRZ;
    public GameObject diaperOnTable;
    public bool isPowderd = false;
    /// <summary>
    /// Countdown length per level, filled in Start with 14 values, so levels 0 to 13 each have one;
    /// OnMsgPositiveBtnClick passes the entry for currentLevel to StartTimer.
    /// </summary>
    public float[] levelTimes;

    public Button btnSound;
    public Sprite soundEnabledImage, soundDisabledImage;

    /// <summary>
    /// Food object given to StartPickUpAnim; OnPickingUp hides it in level 3.
    /// </summary>
    GameObject destroyableObj;

    public bool foodCompleted = false;

    public bool soundEnabled = true;
    public bool wasWash2Playing = false;
    public bool wasWash1Playing = false;
    public bool wasBabyHappyPlaying = false;
    public bool wasMilkPouringPlaying = false;
    public bool wasFlushPlaying = false;
    public bool wasCoffeePlaying = false;
    public bool wasOvenPlaying = false;

    /// <summary>
    /// Record which baby animator bools PauseAllAnimations turned off, so PlayAllAnimations can
    /// turn them back on.
    /// </summary>
    public bool wasPlayingBabyDrinkingAnim = false;
    public bool wasPlayingBabyLaughingAnim = false;
    public bool wasPlayingBabyCryAnim = false;
    public bool wasPlayingBabyHappyAnim = false;
    /// <summary>
    /// Set whenever an error dialog opens; OnMsgPositiveBtnClick then resumes the paused timer
    /// instead of starting a new countdown.
    /// </summary>
    public bool wasError = false;

    //____________ Bathing Level
    public bool isTubFilled = false;
    /// <summary>
    /// Set by startTubWaterAnim. ShowTubFilling clears it and sets isTubFilled when the water
    /// reaches its target height.
    /// </summary>
    public bool startTubFilling = false;

    public GameObject babyHand;

    public GameObject babyWashRooom;

    public GameObject tubeHand;

    public GameObject tubeWashroom;

    public GameObject tubeCrib;

    public GameObject showerHand;

    public GameObject showerWashroom;

    public GameObject soapHand;

    public GameObject soapWashroom;

    public GameObject shampooHand;

    public GameObject shampooWashroom;

    /// <summary>
    /// Its local y is the fill level: ResetAllObjects puts it at -1.74 and ShowTubFilling raises it
    /// until it is no longer below -1.25.
    /// </summary>
    public GameObject tubWater;

    public GameObject tub;

    public GameObject babyMatrix;

    public GameObject tubePutObject;

    public bool hasSwimTube = false;
    public bool hasBabyBathed = false;
    public bool hasBabyInHands = false;

    public ParticleSystem runningWaterTub;

    /// <summary>
    /// Level 7 bathing steps: the is* flags mark a step in progress and the has* flags mark it
    /// done. Each pair gates its Start* method so a step starts once and cannot restart while
    /// running.
    /// </summary>
    public bool hasSoaped = false, hasShampooed = false, isSoaping = false, isShowering = false, isUsingShampoo = false, hasShowered = false, isBabyNaked = false;



    //_____________ Baby Clothes in Wardrobe
    public GameObject[] clothesHand;
    public GameObject[] clothesWardrobe;
    public Texture2D[] babyClothes;
    public Texture2D[] milkTextures;
    /// <summary>
    /// Index into babyClothes, set by SetClothId and used for the dress texture in levels 9 to 11;
    /// it must lie within babyClothes.
    /// </summary>
    public int clothes_id = 0;
    public GameObject babyDressObject;
    public GameObject babyDressObject2;
    public GameObject diapperCrib2;
    public bool hasBabyClothes = false;

    public bool hasGivenMilk = false;





    //********** Oven Section in Kitchen *************
    public GameObject babyBlanket;
    public GameObject handBlanket;
    public GameObject roomBlanket;
    public GameObject chickenHand;
    public GameObject chickenFridge;
    public GameObject chickenOven;
    public GameObject chickenTable;
    public GameObject objectOven;
    public GameObject tablePickup;
    public GameObject ovenStart;
    public GameObject microwaveOven;
    public bool isChickenInOven = false;
    public bool hasChicken = false;
    public bool isChickenRoasted = false;
    public bool isChickenRoasting;
    public GameObject spotLight;
    public ParticleSystem chickenSteam;
    public ParticleSystem chickenSteamTable;
    public ParticleSystem cupSteam;
    public ParticleSystem mugSteam;
    public ParticleSystem soapyBubbles;
    //********** END ***************







    public ParticleSystem milkParticles;
    public ParticleSystem cofeeParticles;
    public ParticleSystem waterBotalParticles;
    public ParticleSystem cerilacParticls;
    public ParticleSystem cerilacBowlParticles;

    //********* Cofee Area

    public GameObject mugMachine;
    public GameObject mugHand;
    public GameObject cup1Table;
    public GameObject cup2Table;
    public GameObject cupHand1;
    public GameObject cupHand2;
    public GameObject teaPack;
    public GameObject teaPackHand;
    public GameObject teaMaker;
    public GameObject cofeeSprite;
    public bool isCup1Cleen = false;
    public bool isCup2Cleen = false;
    public bool isMilkPoured = false;
    public bool isTeaPoured = false;
    public bool isCofeeReady = false;
    public bool hasCup = false;
    public bool isCoffeeAdded = false;
    public bool isAddingCoffee = false;
    public bool isPouringCoffee = false;
    public bool isCoffeeAddedToCup = false;
    public bool isMakingCoffee = false;


    //______ level 7


    public GameObject showerWater;
    public GameObject shampooWater;
    public GameObject hose1;
    public GameObject hose2;
    public GameObject tubeBabyHand;
    public GameObject ObiSolvers;
    public GameObject ObiSolvers2;
    public GameObject babyWashRoomFace;
    public GameObject babyWashroomBody;
    public bool isBabyInTub = false;

    public GameObject HandDropableObjectParent;
    public GameObject currentHandItem;

    public Texture2D faceTexture1;
    public Texture2D faceTexture2;

    public Texture2D hairTexture1;
    public Texture2D hairTexture2;
    public Transform itempreParent;

    public GameObject mapObject;
    public GameObject miniMap;

    //______ Cerilac Feeding
    public GameObject bowl;
    public GameObject bowlFridge;
    public GameObject bowlHand;
    public GameObject catle;
    public GameObject catleHand;
    public GameObject catleChair;
    public GameObject spoonPlate;
    public GameObject spoonPlateHand;
    public GameObject spoon;
    public GameObject spoonHand;
    public GameObject cerilacPack;
    public GameObject cerilacPackHand;
    public GameObject chair;
    public GameObject napkin;
    public GameObject napkinHand;
    public GameObject napkinBabyChair;
    public GameObject babyChair;
    public GameObject fridgeObject;
    public GameObject cerilacMat;
    public GameObject cerilacMatComplete;
    public GameObject kitchenItemDrop;
    public GameObject cerilacMatHand;
    public GameObject cerlacMatSpoon;
    public GameObject cerlacMatPlateChair;
    public GameObject fridgeDoorUpper;
    public GameObject cerlacMatPlate;
    public GameObject cerlacMatPlateHand;
    public GameObject waterBowl;
    public bool isCerilacReady;
    public bool isBabyInChair;
    public bool hasBabyNapkin;
    public bool isPouringBowlCerilac;
    public bool hasFeeded;
    public bool isPouringCerilac;
    public bool isCerilacPoured;
    public bool isShaking;
    public bool hasShaken;
    public bool iswaterAdded;
    public bool isPouringCerilacInPlate;
    public bool isFeeding;
    public bool hasPouredCerilacInPlate;
    public bool hasBabyCatle = true;
    public Texture hms;

    /// <summary>
    /// Local positions for the mini map marker, picked by SetMapPoint; Start fills all ten.
    /// </summary>
    Vector3[] mapPositions = new Vector3[10];

    /// <summary>
    /// Subscribes to the player's hit event and fills the pose, start-position, map and timer
    /// tables. Until Start runs these arrays hold zero vectors, so setPosition and the bath Start*
    /// methods depend on it having run first.
    /// </summary>
    private void Start()
    {
        // Each time FPSPlayer raises OnHitUsableItem with a collider, onItemHit picks the Use
        // button sprite for it.
        FPSPlayer.OnHitUsableItem += onItemHit;

        // Pose slots for the bath steps: index 0 is read by StartShowerAnim, 1 by StartSoapAnim
        // and 2 by StartShampooAnim, each paired with the same index in the two rotation tables
        // below.
        fpsPlayerAnimPositions[0] = new Vector3(-9.601011f, 1.3f, -11f);
        fpsPlayerAnimPositions[1] = new Vector3(-9.764686f, 1.3f, -11.27922f);
        fpsPlayerAnimPositions[2] = new Vector3(-9.527158f, 1.3f, -11.19359f);
        fpsPlayerAnimPositions[3] = new Vector3(-9.764686f, 1.3f, -11.27922f);
        fpsPlayerAnimPositions[4] = new Vector3(-9.764686f, 1.3f, -11.27922f);

        fpsMainCamAnimRotations[0] = new Vector3(40.347f, -87.068f, 0);
        fpsMainCamAnimRotations[1] = new Vector3(40.347f, -87.068f, 0);
        fpsMainCamAnimRotations[2] = new Vector3(40.347f, -87.068f, 0);
        fpsMainCamAnimRotations[3] = new Vector3(40.347f, -87.068f, 0);
        fpsMainCamAnimRotations[4] = new Vector3(40.347f, -87.068f, 0);

        fpsWeaponCamAnimRotations[0] = new Vector3(0, 0, 0);
        fpsWeaponCamAnimRotations[1] = new Vector3(0, 0, 0);
        fpsWeaponCamAnimRotations[2] = new Vector3(0, 0, 0);
        fpsWeaponCamAnimRotations[3] = new Vector3(0, 0, 0);
        fpsWeaponCamAnimRotations[4] = new Vector3(0, 0, 0);

        // One start point per level index 0 to 14, read by setPosition together with the matching
        // fpsRotations entry.
        levelstartingPositions[0] = new Vector3(-0.9679017f, 1.3f, -10.36599f);  // Level 1
        levelstartingPositions[1] = new Vector3(-0.969043f, 1.3f, -27.15128f);  // Level 2
        levelstartingPositions[2] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[3] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[4] = new Vector3(-0.7116551f, 1.3f, -27.85228f);
        levelstartingPositions[5] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[6] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[7] = new Vector3(-0.969043f, 1.3f, -27.15128f);
        levelstartingPositions[8] = new Vector3(-0.969043f, 1.3f, -27.15128f);
        levelstartingPositions[9] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[10] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[11] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[12] = new Vector3(-0.9679017f, 1.3f, -10.36599f);
        levelstartingPositions[13] = new Vector3(-0.969043f, 1.3f, -27.15128f);
        levelstartingPositions[14] = new Vector3(-0.9679017f, 1.3f, -10.36599f);


        // Index 4 is set before index 3; each index still gets its own value, and all ten slots
        // are filled.
        mapPositions[0] = new Vector3(0.31f, -1.56f, -5.77f);
        mapPositions[1] = new Vector3(0.8f, -1.56f, 0.83f);
        mapPositions[2] = new Vector3(1.57f, -1.56f, 8.12f);
        mapPositions[4] = new Vector3(-0.65f, -1.56f, 11.56f);
        mapPositions[3] = new Vector3(4.93f, -1.56f, 13.66f);
        mapPositions[5] = new Vector3(1.128f, -1.56f, 5.344f);
        mapPositions[6] = new Vector3(12.07392f, -1.56f, -0.2915287f);
        mapPositions[7] = new Vector3(12.07392f, -1.56f, -0.2915287f);
        mapPositions[8] = new Vector3(12.07392f, -1.56f, -0.2915287f);
        mapPositions[9] = new Vector3(12.07392f, -1.56f, -0.2915287f);

        // Fourteen values: level 14, the finish index, has no entry, and OnMsgPositiveBtnClick
        // skips the timer for it.
        levelTimes = new float[] { 50, 100, 70, 70, 90, 50, 50, 150, 70, 70, 70, 150, 90, 90 };

        // A stored sound value of 1 shows the enabled sprite and passes false to SetValume; any
        // other value shows the disabled sprite and passes true. OnButtonHomeSound toggles between
        // the same two pairings.
        if (Constants.GetSoundValue() == 1)
        {
            btnSound.GetComponent<UnityEngine.UI.Image>().sprite = soundEnabledImage;
            Singleton<SoundsManager>.Instance.SetValume(false);
        }
        else
        {
            btnSound.GetComponent<UnityEngine.UI.Image>().sprite = soundDisabledImage;
            Singleton<SoundsManager>.Instance.SetValume(true);
        }


        // The game opens on the home menu with the message canvas showing and background music
        // playing. The powder effect is stopped so it stays hidden until OnBartending plays it.
        MsgCanvas.SetActive(true);
        HomeMenu.SetActive(true);
        Singleton<SoundsManager>.Instance.PlayBGSound();
        powderEffect.Stop();
    }
    /// <summary>
    /// Unity runs Awake before Start on scene load, so instance is set before other components'
    /// Start methods run.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Replaces the held item reference only; HasBabyItem is left unchanged.
    /// </summary>
    public void SetBabyItem(GameObject Obj)
    {
        BabyItem = null;
        BabyItem = Obj;
    }
    public GameObject GetBabyItem()
    {
        return BabyItem;
    }


    //////////////////   ****** Level 7 Tub Filling *********** /////////////  
    public void startTubWaterAnim()
    {
        // Works only in level 7 while the tub is not yet full. ShowTubFilling then raises the
        // water each frame until isTubFilled is set.
        if (currentLevel == 7 && !isTubFilled)
        {

            runningWaterTub.Play();
            startTubFilling = true;

        }
    }



    //********************* Listener Event CallBack*******************
    private void onItemHit(Collider collider)
    {
        // Picks the sprite the Use button shows for the hit collider, testing its name first and
        // then whether its parent is named "Foods". Every branch shows the button, and names not
        // listed fall back to images[0]. For "Cup2" and "Feeder" the sprite also depends on what
        // is held: "Cup2" with "coffeeMug" held, and "Feeder" with "milk_pickup" held before milk
        // is added, each get their own sprite.
        string coll = collider.gameObject.transform.name;
        if (coll == "OvenStart")
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[11]);
            btnUse.SetActive(true);
        }
        else if (coll == "Cup2")
        {
            // The name is read only when HasBabyItem is true, so BabyItem must be set whenever
            // HasBabyItem is.
            if (Singleton<ReferenceManager>.Instance.HasBabyItem && Singleton<ReferenceManager>.Instance.GetBabyItem().name == "coffeeMug")
            {
                btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[12]);
            }
            else
            {
                btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[0]);
            }

            btnUse.SetActive(true);
        }
        else if (coll == "basket")
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[5]);
            btnUse.SetActive(true);
        }
        else if (collider.gameObject.transform.parent != null && collider.gameObject.transform.parent.name == "Foods")
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[7]);
            btnUse.SetActive(true);
        }
        else if (coll == "toilet2" || coll == "Toilet")
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[9]);
            btnUse.SetActive(true);
        }
        else if (coll == "Feeder")
        {
            // With nothing held, the feeder gets the default sprite.
            if (Singleton<ReferenceManager>.Instance.BabyItem != null)
            {
                if (Singleton<ReferenceManager>.Instance.BabyItem.name == "milk_pickup" && Singleton<ReferenceManager>.Instance.isMilkAdded == false)
                {
                    btnUse.SetActive(true);
                    btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[1]);
                }
                else
                {
                    btnUse.SetActive(true);
                    btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[0]);
                }
            }
            else
            {
                btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[0]);
                btnUse.SetActive(true);
            }
        }
        else if (coll == "WashEmpty")
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[4]);
            btnUse.SetActive(true);
        }
        else if (coll == "WashEmptyHand")
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[10]);
            btnUse.SetActive(true);
        }
        else
        {
            btnUse.GetComponent<TouchButtonSpriteAnimator>().SetSprite(images[0]);
            btnUse.SetActive(true);
        }
    }
    /// <summary>
    /// True puts diaperTexture on the crib diaper's material; false sets its main texture to null.
    /// Renderer.material gives that renderer its own material instance, so other objects sharing
    /// the material are not changed.
    /// </summary>
    public void ChangeDiaperTexture(bool value)
    {
        if (value == true)
        {
            diapperCrib.GetComponent<Renderer>().material.mainTexture = diaperTexture;
        }
        else
        {
            diapperCrib.GetComponent<Renderer>().material.mainTexture = null;
        }
    }

    public void ChangeProgressColor()
    {

    }
    //********************** TO SHOW Progress UI Based On the Progress Val ***********************
    public void ShowProgressBar()
    {
        // Resets both the shared progress value and the bar to zero, so each Start* method that
        // calls it begins its step at 0%. Any other step still running loses what it had built up.
        ProgressPanel.SetActive(true);
        progress = 0;
        progressbar.value = 0;
        progressText.text = "0%";
    }

    /// <summary>
    /// Also hides the message canvas, so a dialog on MsgCanvas is hidden with the bar.
    /// </summary>
    public void HideProgressBar()
    {
        ProgressPanel.SetActive(false);
        MsgCanvas.SetActive(false);
    }

    /// <summary>
    /// Toggles the hose wash, setting the near clip plane to 0.16 first either way. While the
    /// hands' isWashing bool is set, it adds one SetProgress step, stops the water, restores the
    /// saved pose and hides the bar. Otherwise, if isWashed is still false, it starts the hose, the
    /// animation and the bar and moves the player through StartWashAnim. The state is read from the
    /// animator, so anything else that sets isWashing changes which branch runs.
    /// </summary>
    public void OnbtnClicked()
    {
        weaponCamera.GetComponent<Camera>().nearClipPlane = 0.16f;
        if (handsAnim.GetBool("isWashing"))
        {
            SetProgress();
            hose1.GetComponent<ParticleSystem>().Stop();
            handsAnim.SetBool("isWashing", false);
            moveToPreTransform(prevFpsPosition);
            HideProgressBar();
        }
        else
        {
            if (!isWashed)
            {

                hose1.GetComponent<ParticleSystem>().Play();
                handsAnim.SetBool("isWashing", true);
                StartWashAnim();
                ShowProgressBar();
            }
        }
    }

    /// <summary>
    /// Stores the current player transform in prevFpsPosition, then puts the player at a fixed
    /// point and the camera at a fixed rotation. Mouse look is disabled before the rotation is set
    /// so it does not overwrite it; moveToPreTransform undoes the move.
    /// </summary>
    public void changePosAndRot(Transform pos)
    {
        prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
        fpsPlayer.transform.position = new Vector3(-10.44244f, 1.299995f, -30.305f);
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
        fpsCamera.transform.rotation = Quaternion.Euler(39.8f, -84.57f, 0);
    }
    /// <summary>
    /// Same as changePosAndRot with the hand-wash pose. It also tilts the weapon camera, which both
    /// restore methods set back to zero.
    /// </summary>
    public void changeHandPosAndRot()
    {

        prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
        fpsPlayer.transform.position = new Vector3(-7.797273f, 1.299995f, -12.23228f);
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
        fpsCamera.transform.rotation = Quaternion.Euler(42.213f, -174.648f, 0);

        weaponCamera.transform.localRotation= Quaternion.Euler(-7.4f, 0, 0);
    }
    /// <summary>
    /// Takes the pose as three vectors; StartSoapAnim and StartShowerAnim pass entries from the
    /// pose tables filled in Start.
    /// </summary>
    public void ChangeHandPosAndRot(Vector3 fpsPlayerPosition, Vector3 cameraRotation, Vector3 weapCamRotation)
    {

        prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
        fpsPlayer.transform.position = new Vector3(fpsPlayerPosition.x, fpsPlayerPosition.y, fpsPlayerPosition.z);
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
        fpsCamera.transform.rotation = Quaternion.Euler(cameraRotation.x, cameraRotation.y, cameraRotation.z);

        weaponCamera.transform.localRotation= Quaternion.Euler(weapCamRotation.x, weapCamRotation.y, weapCamRotation.z);
    }

    /// <summary>
    /// Saves the current transform, then picks a pouring pose by level. Level 12 uses one of two
    /// poses by isPouringCerilac through ChangePlayerPosition; level 2 and all other levels set
    /// position and camera pitch directly and leave the weapon camera as it is. In level 12 the
    /// transform is saved twice, but the player has not moved between the saves, so prevFpsPosition
    /// holds the same pose.
    /// </summary>
    public void changeMilkPouringAngle()
    {
        prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
        if (currentLevel == 12)
        {
            if (isPouringCerilac)
            {
                ChangePlayerPosition(new Vector3(-9.685461f, 1.343895f, -26.22518f), new Vector3(-3.014f, -99.07001f, 0), new Vector3(0, 0, 0));
            }
            else
            {
                ChangePlayerPosition(new Vector3(-9.684461f, 1.343895f, -26.22518f), new Vector3(-9.814f, -96.07001f, 0), new Vector3(0, 0, 0));
            }
        }
        else if (currentLevel == 2)
        {
            fpsPlayer.transform.position = new Vector3(-9.684461f, 1.343895f, -26.22518f);
            fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
            fpsCamera.transform.rotation = Quaternion.Euler(-11.814f, -96.07001f, 0);
        }
        else
        {
            fpsPlayer.transform.position = new Vector3(-9.689461f, 1.343895f, -26.22518f);
            fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
            fpsCamera.transform.rotation = Quaternion.Euler(-13.814f, -96.07001f, 0);
        }
    }

    /// <summary>
    /// Saves the current transform, moves the player, disables mouse look and sets both camera
    /// rotations. ResetMilkPouringAngle or moveToPreTransform later puts the saved pose back and
    /// turns mouse look on again.
    /// </summary>
    public void ChangePlayerPosition(Vector3 fpsPos, Vector3 mainCamRot, Vector3 weaponCamRot)
    {
        prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
        fpsPlayer.transform.position = new Vector3(fpsPos.x, fpsPos.y, fpsPos.z);
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
        fpsCamera.transform.rotation = Quaternion.Euler(mainCamRot.x, mainCamRot.y, mainCamRot.z);

        weaponCamera.transform.localRotation= Quaternion.Euler(weaponCamRot.x, weaponCamRot.y, weaponCamRot.z);
    }

    /// <summary>
    /// Restores the player from the given transform, zeroes the weapon camera tilt, gives the
    /// camera the saved rotation and re-enables mouse look. Callers pass prevFpsPosition, so this
    /// undoes the most recent save.
    /// </summary>
    public void ResetMilkPouringAngle(Transform prevFpsPosition)
    {
        fpsPlayer.transform.LoadTrans(new Trans2(prevFpsPosition));
        weaponCamera.transform.localRotation = Quaternion.Euler(0, 0, 0);
        fpsCamera.transform.rotation = prevFpsPosition.rotation;
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = true;
    }

    /// <summary>
    /// The same restore as ResetMilkPouringAngle, but the camera rotation is set before the player
    /// transform is loaded. Both leave the weapon camera at zero local rotation.
    /// </summary>
    public void moveToPreTransform(Transform prevFpsPosition)
    {
        fpsCamera.transform.rotation = prevFpsPosition.rotation;
        fpsPlayer.transform.LoadTrans(new Trans2(prevFpsPosition));
        weaponCamera.transform.localRotation = Quaternion.Euler(0, 0, 0);
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = true;
    }
    /// <summary>
    /// Lowers HungerLevel by 0.002 per call with no lower bound, and writes it to the health bar
    /// only while the bar is active. For example, 50 calls take 0.15 down to 0.05.
    /// </summary>
    public void DecreaseHealth()
    {
        HungerLevel -= 0.002f;
        if (healthBar != null && healthBar.IsActive())
        {
            healthBar.value = HungerLevel;
        }
    }
    /// <summary>
    /// Stores the basket as the throw target and fires the hands' isThrow trigger. The diaper is
    /// launched later, after OnThrowObject arms isThrowable and ThrowObject sees it in Update.
    /// </summary>
    public void StartThrowAnim(Transform basketObject)
    {
        basketTarget = basketObject;
        handsAnim.SetTrigger("isThrow");
    }

    public void ThrowItem()
    {
    }
    public void onthrowCompleteEvent()
    {
    }
    /// <summary>
    /// Hides the diaper in the hand, marks the hands empty and arms isThrowable for ThrowObject;
    /// the log text calls it an animation event.
    /// </summary>
    public void OnThrowObject()
    {
        Debug.Log("Anim Event Occuered");
        diapperHand.SetActive(false);
        Singleton<ReferenceManager>.Instance.HasBabyItem = false;
        isThrowable = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every per-frame step each frame. Each step checks its own flags and level, so order
        // matters only when several are active in the same frame, and they all share progress. In
        // level 7 only one of soaping, shampoo and showering runs per frame, in that order of
        // priority.
        ThrowObject();
        ShowMilkingProgress();
        ShowCofeeProgress();
        ShowMakingCofeeProgress();
        ShowShakeProgress();
        ShowCerilacProgress();
        showHandwashProgress();
        if (currentLevel == 7)
        {
            if (isSoaping)
            {
                ShowSoapingProgress();
            }
            else if (isUsingShampoo)
            {
                ShowShampooProgress();
            }
            else if (isShowering)
            {
                ShowShoweringProgress();
            }
        }

        ShowPoopingProgress();
        ShowChickenRoastingProgress();
        SetProgressColors();
        ShowTubFilling();

    }
    /// <summary>
    /// The progress bar takes pEndColor at any value of 1 or more, while the health bar takes it
    /// only at exactly 1.0.
    /// </summary>
    void SetProgressColors()
    {
        if (progressbar.value >= 1.0f)
        {
            progressImage.color = pEndColor;
        }
        else
        {
            progressImage.color = pStartColor;
        }

        if (healthBar.value == 1.0f)
        {
            healthImage.color = pEndColor;
        }
        else
        {
            healthImage.color = pStartColor;
        }
    }

    /// <summary>
    /// Raises tubWater by 0.001 in local y on each unpaused level 7 frame, with no Time.deltaTime
    /// scaling. From the reset height of -1.74 to -1.25 that is about 490 frames, roughly 8 seconds
    /// at 60 fps. On reaching the height it stops filling, stops the pouring sound and the tub
    /// particles, and sets isTubFilled.
    /// </summary>
    void ShowTubFilling()
    {
        if (currentLevel == 7)
        {
            if (startTubFilling && isPaused == false)
            {

                float value = tubWater.transform.localPosition.y;
                if (value < -1.25)
                {
                    Vector3 pos = new Vector3(tubWater.transform.localPosition.x, value + 0.001f, tubWater.transform.localPosition.z);
                    tubWater.transform.localPosition = pos;
                }
                else
                {
                    startTubFilling = false;
                    Singleton<SoundsManager>.Instance.milkpouringSound2.Stop();
                    isTubFilled = true;
                    runningWaterTub.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Finishes the pour started by StartMilkAnim. The bar fills through SetProgress in about 2
    /// seconds, and at 1 the level decides what was poured. Level 11 tells coffee from milk by
    /// isAddingCoffee, level 12 tells cerilac from water by isPouringCerilac, and levels 2 and 9
    /// mark milk added. Then the sound stops, the saved pose returns and the bar hides.
    /// </summary>
    void ShowMilkingProgress()
    {
        if (isAddingMilk && isPaused == false)
        {
            if (progress < 1)
            {
                SetProgress();
            }
            else
            {
                isAddingMilk = false;
                // Level 12 pours with cerilacParticls or waterBotalParticles instead, so
                // milkParticles is left alone there.
                if (currentLevel != 12)
                {
                    milkParticles.Stop();
                }
                if (currentLevel == 11)
                {
                    if (isAddingCoffee)
                    {
                        isCoffeeAdded = true;
                        isAddingCoffee = false;
                        cofeeParticles.Stop();
                        // Turns milkKitchen's collider back on now that the coffee is in;
                        // InitLevel turned it off for level 11.
                        Constants.EnableCollider(milkKitchen, true);
                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][3];
                    }
                    else
                    {
                        isMilkAdded = true;
                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][4];
                    }

                }
                else if (currentLevel == 12)
                {
                    if (isPouringCerilac)
                    {
                        isCerilacPoured = true;
                        isPouringCerilac = false;
                        cerilacParticls.Stop();
                        // Shows the mix and turns the milk item's collider back on so the next
                        // step can use it.
                        cerilacMat.SetActive(true);
                        handsAnim.SetBool("isShampoo", false);
                        milkKitchen.GetComponent<Collider>().enabled = true;
                        Constants.EnableCollider(milkKitchen, true);
                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][1];
                    }
                    else
                    {
                        waterBotalParticles.Stop();
                        waterBowl.SetActive(true);
                        iswaterAdded = true;
                        isMilkAdded = true;
                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][2];
                    }

                }

                if (Singleton<SoundsManager>.Instance.milkpouringSound.isPlaying)
                {
                    Singleton<SoundsManager>.Instance.milkpouringSound.Stop();
                }
                // The pose is restored only when handsAnim is set, and the task text for levels 2
                // and 9 is set inside this block too.
                if (handsAnim != null)
                {
                    handsAnim.SetBool("isWashing", false);
                    ResetMilkPouringAngle(prevFpsPosition);
                    // activatePath itself ignores levels from 7 up, and the explicit level 2 check
                    // keeps level 9 from calling it.
                    if (currentLevel == 2 || currentLevel == 9)
                    {
                        if (Singleton<ReferenceManager>.Instance.currentLevel == 2)
                        {
                            Singleton<ReferenceManager>.Instance.activatePath(2);
                        }

                        isMilkAdded = true;
                        if (currentLevel == 12)
                        {
                            currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][2];
                        }
                        else
                        {
                            currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][5];
                        }
                    }
                }

                HideProgressBar();
            }
        }
    }

    /// <summary>
    /// Adds Lerp(0, 1, 0.5 * deltaTime), which equals 0.5 * deltaTime for any frame shorter than 2
    /// seconds, so a bar filled only by this takes about 2 seconds. At 60 fps each frame adds about
    /// 0.0083. progress can pass 1 on the last frame, so the text is capped at 100%.
    /// </summary>
    void SetProgress()
    {
        progress += UnityEngine.Mathf.Lerp(0.0f, 1.0f, 0.5f * Time.deltaTime);
        Singleton<ReferenceManager>.Instance.progressbar.value = progress;
        int perc = UnityEngine.Mathf.RoundToInt(progress * 100);
        Singleton<ReferenceManager>.Instance.progressText.text = (perc >= 100 ? 100 : perc) + "%";
    }

    /// <summary>
    /// Same as SetProgress with a chosen rate: 0.2 fills the bar in about 5 seconds, the rate used
    /// for roasting and shaking.
    /// </summary>
    void SetProgress(float interval)
    {
        progress += UnityEngine.Mathf.Lerp(0.0f, 1.0f, interval * Time.deltaTime);
        Singleton<ReferenceManager>.Instance.progressbar.value = progress;
        int perc = UnityEngine.Mathf.RoundToInt(progress * 100);
        Singleton<ReferenceManager>.Instance.progressText.text = (perc >= 100 ? 100 : perc) + "%";
    }

    /// <summary>
    /// Level 11 coffee machine step started by StartMakingCoffeeAnim, taking about 2 seconds. At 1
    /// it stops the machine sound, sets isCofeeReady, shows task message 5 and hides the bar.
    /// </summary>
    void ShowMakingCofeeProgress()
    {
        if (currentLevel == 11)
        {
            if (isMakingCoffee)
            {
                if (isPaused == false)
                {
                    if (progress < 1)
                    {
                        SetProgress();
                    }
                    else
                    {
                        isMakingCoffee = false;
                        Singleton<SoundsManager>.Instance.cofeeMachinSound.Stop();
                        if (currentLevel == 11)
                        {
                            isCofeeReady = true;
                        }

                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][5];
                        HideProgressBar();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Level 7 soaping takes about 2 seconds through SetProgress. On completion it switches the
    /// baby's face and body to faceTexture2, enables the shampoo item's collider and disables the
    /// soap item's, which lets the shampoo step follow. The pose is restored only when handsAnim is
    /// set.
    /// </summary>
    void ShowSoapingProgress()
    {

        if (isSoaping == true)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    SetProgress();
                }
                else
                {
                    isSoaping = false;
                    hasSoaped = true;
                    babyWashRoomFace.GetComponent<Renderer>().materials[0].mainTexture = faceTexture2;
                    babyWashroomBody.GetComponent<Renderer>().material.mainTexture = faceTexture2;
                    shampooWashroom.GetComponent<Collider>().enabled = true;
                    currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][8];
                    soapWashroom.GetComponent<Collider>().enabled = false;
                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isSoaping", false);

                        moveToPreTransform(prevFpsPosition);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fills at 0.35 per second, about 2.9 seconds. On completion it moves the bath on to the
    /// shower by swapping which washroom item has a collider. It also turns off the disk emitter
    /// and ObiSolvers2 used for the shampoo fluid.
    /// </summary>
    void ShowShampooProgress()
    {

        if (isUsingShampoo == true)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    progress += UnityEngine.Mathf.Lerp(0.0f, 1.0f, 0.35f * Time.deltaTime);
                    Singleton<ReferenceManager>.Instance.progressbar.value = progress;
                    int perc = UnityEngine.Mathf.RoundToInt(progress * 100);
                    Singleton<ReferenceManager>.Instance.progressText.text = (perc >= 100 ? 100 : perc) + "%";
                }
                else
                {
                    isUsingShampoo = false;
                    hasShampooed = true;
                    shampooWashroom.GetComponent<Collider>().enabled = false;
                    showerWashroom.GetComponent<Collider>().enabled = true;
                    currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][9];
                    ObiSolvers.GetComponent<ObiEmitterShapeDisk>().enabled = false;
                    ObiSolvers2.SetActive(false);
                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isShampoo", false);

                        moveToPreTransform(prevFpsPosition);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Fills at 0.34 per second, about 2.9 seconds, and ends the bath. The baby's textures go back
    /// to faceTexture1, the fluid solver and its camera renderer are turned off, and the shower
    /// stops. hasBabyBathed is set, the hands are marked empty and the map marker moves to point 1.
    /// </summary>
    void ShowShoweringProgress()
    {

        if (isShowering == true)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    progress += UnityEngine.Mathf.Lerp(0.0f, 1.0f, 0.34f * Time.deltaTime);
                    Singleton<ReferenceManager>.Instance.progressbar.value = progress;
                    int perc = UnityEngine.Mathf.RoundToInt(progress * 100);
                    Singleton<ReferenceManager>.Instance.progressText.text = (perc >= 100 ? 100 : perc) + "%";
                }
                else
                {
                    isShowering = false;
                    hasShowered = true;
                    babyWashRoomFace.GetComponent<Renderer>().materials[0].mainTexture = faceTexture1;
                    babyWashroomBody.GetComponent<Renderer>().material.mainTexture = faceTexture1;
                    ObiSolvers.SetActive(false);
                    fpsCamera.transform.GetChild(0).GetComponent<ObiSimpleFluidRenderer>().enabled = false;
                    showerWater.GetComponent<ParticleSystem>().Stop();
                    showerWashroom.GetComponent<Collider>().enabled = false;
                    showerHand.SetActive(false);
                    hasBabyBathed = true;
                    showerWashroom.SetActive(true);
                    Singleton<ReferenceManager>.Instance.HasBabyItem = false;
                    Singleton<ReferenceManager>.Instance.SetBabyLaughingAnim(false);
                    Singleton<ReferenceManager>.Instance.SetMapPoint(1);
                    currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][10];
                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isShowering", false);
                        moveToPreTransform(prevFpsPosition);
                    }
                }
            }
        }

    }
    /// <summary>
    /// Counts progress down from the 1 set by StartPoopAnim at 0.1 per second, so the bar drains in
    /// about 10 seconds; only level 5 runs it. At 0 it marks isPooped, shows the next task and puts
    /// the player back with mouse look on. It then shows the toilet object and stops both sounds.
    /// </summary>
    void ShowPoopingProgress()
    {
        if (isPooping == true && currentLevel == 5)
        {
            if (isPaused == false)
            {
                if (progress > 0)
                {
                    progress -= UnityEngine.Mathf.Lerp(0.0f, 1.0f, 0.1f * Time.deltaTime);
                    poopBar.value = progress;
                    int perc = UnityEngine.Mathf.RoundToInt(progress * 100);
                    poopText.text = (perc >= 100 ? 100 : perc) + "%";
                }
                else
                {
                    isPooping = false;
                    isPooped = true;
                    currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][1];
                    // The camera keeps the toilet pose's rotation, and the player goes back to
                    // the transform saved by StartPoopAnim.
                    fpsCamera.transform.rotation = Quaternion.Euler(0, 91.4f, 0);
                    fpsPlayer.transform.LoadTrans(new Trans2(prevFpsPosition));
                    fpsCamera.GetComponent<SmoothMouseLook>().enabled = true;
                    poopToilet.SetActive(true);
                    Singleton<SoundsManager>.Instance.poopSound.Stop();
                    Singleton<SoundsManager>.Instance.fartSound.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Roasting uses the 0.2 rate, about 5 s, and waits while the game is paused.
    /// </summary>
    void ShowChickenRoastingProgress()
    {
        // Only level 10 advances it. When done it turns off the oven light, rotation and sound,
        // sets isChickenRoasted, shows task message 3 and calls PickUpItem on the oven when an
        // OpenOven instance exists.
        if (isChickenRoasting)
        {
            if (currentLevel == 10 && isPaused == false)
            {
                if (progress < 1)
                {
                    SetProgress(0.2f);
                }
                else
                {
                    isChickenRoasting = false;
                    spotLight.SetActive(false);
                    if (OpenOven.Instance != null)
                    {
                        OpenOven.Instance.SetOvenRotation(false);
                    }
                    Singleton<SoundsManager>.Instance.ovenSound.Stop();
                    isChickenRoasted = true;
                    currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][3];
                    Constants.SetMateraial(chickenOven, 1f);
                    if (OpenOven.Instance != null)
                    {
                        OpenOven.Instance.PickUpItem();
                    }
                }

            }

        }

    }
    /// <summary>
    /// Coffee pour from the mug, started by StartPouringCoffeeAnim and not tied to a level; it
    /// takes about 2 seconds. At 1 it stops the steam, shows the coffee sprite and stops the
    /// pouring sound. In level 11 it also sets isCoffeeAddedToCup and completes the level, but only
    /// when handsAnim is set.
    /// </summary>
    void ShowCofeeProgress()
    {
        if (isPouringCoffee)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    SetProgress();
                }
                else
                {
                    isPouringCoffee = false;
                    mugSteam.Stop();
                    cofeeSprite.SetActive(true);
                    if (Singleton<SoundsManager>.Instance.milkpouringSound.isPlaying)
                    {
                        Singleton<SoundsManager>.Instance.milkpouringSound.Stop();
                    }
                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isShampoo", false);
                        ResetMilkPouringAngle(prevFpsPosition);
                        if (currentLevel == 11)
                        {
                            isCoffeeAddedToCup = true;
                            ShowCompleteDialog();
                        }


                    }

                    HideProgressBar();

                }
            }
        }
    }
    /// <summary>
    /// Pours the mixed cerilac into the plate in about 2 seconds. On completion it swaps the
    /// hand-held mix for the plate objects, stops the particles, returns the hands to the picking
    /// pose and restores the saved view. Level 13 also marks the plate poured and enables the
    /// kitchen drop point's collider.
    /// </summary>
    void ShowCerilacProgress()
    {
        if (isPouringCerilacInPlate)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    SetProgress();
                }
                else
                {
                    isPouringCerilacInPlate = false;
                    if (cerilacMat != null)
                    {
                        cerlacMatPlate.SetActive(true);
                    }

                    cerlacMatPlateHand.SetActive(true);
                    cerilacMatHand.SetActive(false);
                    cerilacMatComplete.SetActive(false);


                    if (Singleton<SoundsManager>.Instance.waterWashSound1.isPlaying)
                    {
                        Singleton<SoundsManager>.Instance.waterWashSound1.Stop();
                    }
                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isPouring", false);
                        cerilacBowlParticles.Stop();
                        handsAnim.SetBool("isBabyPicking", true);
                        ResetMilkPouringAngle(prevFpsPosition);
                        if (currentLevel == 13)
                        {
                            Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][5];
                            hasPouredCerilacInPlate = true;
                            kitchenItemDrop.GetComponent<Collider>().enabled = true;
                        }


                    }

                    HideProgressBar();

                }
            }
        }
    }
    /// <summary>
    /// Level 12 mixing at the 0.2 rate, about 5 seconds. At the end it hides the unmixed mix and
    /// the water bowl, sets the finished mix's animator isOpen to false and puts the spoon back. It
    /// also marks the cerilac ready and shows task message 4.
    /// </summary>
    void ShowShakeProgress()
    {
        if (currentLevel == 12 && isShaking)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    SetProgress(0.2f);
                }
                else
                {
                    isShaking = false;
                    if (cerilacMatComplete != null)
                    {
                        cerilacMatComplete.SetActive(true);
                    }

                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isMixing", false);
                        ResetMilkPouringAngle(prevFpsPosition);
                        cerilacMat.SetActive(false);
                        waterBowl.SetActive(false);
                        cerilacMatComplete.GetComponent<Animator>().SetBool("isOpen", false);
                        cerilacMatComplete.SetActive(true);
                        if (currentLevel == 12)
                        {
                            hasShaken = true;
                            spoonHand.SetActive(false);
                            spoon.SetActive(true);
                            Singleton<ReferenceManager>.Instance.HasBabyItem = false;
                            isCerilacReady = true;
                            currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][4];
                        }

                    }

                    HideProgressBar();

                }
            }
        }
    }
    /// <summary>
    /// Hand washing, about 2 seconds through SetProgress, started by StartWashHandAnim. The next
    /// step depends on the level: levels 1 and 4 show task message 3 (level 1 also shows path 8),
    /// level 5 completes the level, level 7 shows task message 3, and level 10 moves the map marker
    /// and shows task message 1. In every level the water, sounds and pose are then reset.
    /// </summary>
    void showHandwashProgress()
    {

        if (isWashingHand == true)
        {
            if (isPaused == false)
            {
                if (progress < 1)
                {
                    SetProgress();
                }
                else
                {
                    isWashingHand = false;
                    isHandWashed = true;
                    HandsWashObject.SetActive(false);
                    HideProgressBar();
                    if (currentLevel == 1 || currentLevel == 4)
                    {
                        if (Singleton<ReferenceManager>.Instance.currentLevel == 1)
                        {
                            activatePath(8);
                        }

                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][3];
                    }
                    else if (currentLevel == 5)
                    {
                        ShowCompleteDialog();
                    }
                    else if (currentLevel == 7)
                    {
                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][3];
                    }
                    else if (currentLevel == 10)
                    {
                        Singleton<ReferenceManager>.Instance.SetMapPoint(0);
                        currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][1];
                    }
                    if (handsAnim != null)
                    {
                        handsAnim.SetBool("isWashing", false);

                        moveToPreTransform(prevFpsPosition);
                    }
                    Singleton<SoundsManager>.Instance.waterWashSound1.Stop();
                    Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
                    hose2.GetComponent<ParticleSystem>().Stop();
                }
            }
        }
    }
    /// <summary>
    /// Called every frame from Update. It does nothing until a diaper is held, a target is set and
    /// the prefab exists. Once isThrowable is armed, it spawns one diaper at the hand and launches
    /// it with the velocity that reaches the basket in 1 second. Clearing both flags makes it fire
    /// only once per throw.
    /// </summary>
    public void ThrowObject()
    {
        if (hasBabyDiaper == true && basketTarget != null && diapperFrefab != null)
        {
            Vector3 v = CalculateVelocity(basketTarget.position, handTransform.transform.position, 1.0f);
            if (isThrowable == true)
            {
                isThrowable = false;
                hasBabyDiaper = false;
                GameObject go = Instantiate(diapperFrefab, handTransform.transform.position, Quaternion.identity);
                Rigidbody rb = go.GetComponent<Rigidbody>();
                // The spawned copy shows the diaper's state through its material's _Blend value: 0
                // when isDiaperCleen, 1 otherwise.
                if (isDiaperCleen == true)
                {
                    go.GetComponent<Renderer>().material.SetFloat("_Blend", 0f);
                }
                else
                {
                    go.GetComponent<Renderer>().material.SetFloat("_Blend", 1f);
                }


                go.name = "DiapperWithRb";
                rb.velocity = v;

                // After the throw the level moves on: path 10, map point 2 and task message 2.
                isThrownToBasket = true;
                Singleton<ReferenceManager>.Instance.activatePath(10);
                Singleton<ReferenceManager>.Instance.SetMapPoint(2);
                Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][2];
                go.AddComponent<DestroyObject>();
            }


        }

    }
    /// <summary>
    /// Launch velocity to travel from origin to target in `time` seconds. The horizontal speed is
    /// the XZ distance divided by time. The vertical speed is dy/time plus g*t/2. For example,
    /// with the target 2 m away on the same height, t = 1 and gravity -9.81, the result is a
    /// horizontal speed of 2 and a vertical speed of 4.905.
    /// </summary>
    Vector3 CalculateVelocity(Vector3 target, Vector3 origin, float time)
    {
        Vector3 distance = target - origin;
        Vector3 distanceXZ = distance;
        distanceXZ.y = 0.0f;
        float Sy = distance.y;
        float Sxz = distanceXZ.magnitude;
        float Vxz = Sxz / time;
        float Vy = Sy / time + 0.5f * Mathf.Abs(Physics.gravity.y) * time;
        Vector3 result = distanceXZ.normalized;
        result *= Vxz;
        result.y = Vy;
        return result;
    }

    /// <summary>
    /// Each Play*Animation method sets one bool on the hands animator; the matching Show*Progress
    /// method clears the same bool when its step ends.
    /// </summary>
    public void PlayWashAnimation(bool bVal)
    {
        handsAnim.SetBool("isWashing", bVal);
    }

    public void PlayShowerAnimation(bool bVal)
    {
        handsAnim.SetBool("isShowering", bVal);
    }
    public void PlaySoapAnimation(bool bVal)
    {
        handsAnim.SetBool("isSoaping", bVal);

    }
    public void PlaySoapingHandAnimation(bool bVal)
    {
        handsAnim.SetBool("isSoapingHand", bVal);

    }

    public void PlayPickupAnimation(bool bVal)
    {
        handsAnim.SetBool("isBabyPicking", bVal);

    }

    public void PlayShampooAnimation(bool bVal)
    {
        handsAnim.SetBool("isShampoo", bVal);

    }
    /// <summary>
    /// The path shown by the last activatePath call, or -1 before any. It carries over between
    /// levels; ResetAllObjects hides every path anyway.
    /// </summary>
    int previousLevelPathId = -1;
    /// <summary>
    /// Shows path id and hides the previous one, only in levels below 7. An id not below
    /// levelPaths.Length shows nothing and leaves the old id recorded, so the previous path stays
    /// hidden. id must not be negative.
    /// </summary>
    public void activatePath(int id)
    {
        if (currentLevel < 7)
        {
            if (previousLevelPathId != -1)
            {
                levelPaths[previousLevelPathId].SetActive(false);
            }
            if (levelPaths.Length > id)
            {
                levelPaths[id].SetActive(true);
                previousLevelPathId = id;
            }
        }
    }

    /// <summary>
    /// Starts a pour unless milk is already added: it saves and changes the pose, resets the bar
    /// and sets isAddingMilk for ShowMilkingProgress. Level 12 pours cerilac with the shampoo
    /// animation when isPouringCerilac is set, or water with the washing animation otherwise. Other
    /// levels pour milk, and level 11 adds the coffee particles when isAddingCoffee is set.
    /// </summary>
    public void StartMilkAnim()
    {
        if (handsAnim != null && isMilkAdded == false)
        {
            changeMilkPouringAngle();
            ShowProgressBar();
            if (currentLevel == 12 && isPouringCerilac)
            {
                handsAnim.SetBool("isShampoo", true);
                cerilacParticls.Play();
            }
            else
            {
                handsAnim.SetBool("isWashing", true);
                if (currentLevel == 12)
                {
                    waterBotalParticles.Play();
                }
                else
                {
                    milkParticles.Play();
                }
            }

            isAddingMilk = true;
            if (currentLevel == 11)
            {
                if (isAddingCoffee)
                {
                    cofeeParticles.Play();
                }
            }

            Singleton<SoundsManager>.Instance.PlayMilkPouringSound();
        }
    }
    /// <summary>
    /// Starts only when the hands are empty and washing is neither done nor running, so repeated
    /// calls during a wash do nothing.
    /// </summary>
    public void StartWashHandAnim()
    {
        if (handsAnim != null)
        {
            if (isHandWashed == false && isWashingHand == false && HasBabyItem == false)
            {
                changeHandPosAndRot();
                HandsWashObject.SetActive(true);
                PlayWashAnimation(true);
                ShowProgressBar();
                isWashingHand = true;
                hose2.GetComponent<ParticleSystem>().Play();
                Singleton<SoundsManager>.Instance.PlayWaterWashSound1();
            }

        }
    }
    /// <summary>
    /// Runs only after level 5 set wanaPoop. It saves the player transform, moves to the toilet
    /// pose and sets progress to 1 so ShowPoopingProgress can count down. A poop sound already
    /// playing is stopped first, and both sounds start only when soundEnabled is true.
    /// </summary>
    public void StartPoopAnim()
    {
        if (wanaPoop)
        {
            prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
            fpsPlayer.transform.position = new Vector3(-9.679802f, 1.3f, -6.7f);
            fpsCamera.GetComponent<SmoothMouseLook>().enabled = false;
            fpsCamera.transform.rotation = Quaternion.Euler(0, 91.4f, 0);
            poopProgress.SetActive(true);
            progress = 1f;
            poopBar.value = progress;
            isPooping = true;
            if (Singleton<SoundsManager>.Instance.poopSound.isPlaying)
            {
                Singleton<SoundsManager>.Instance.poopSound.Stop();
            }
            if (soundEnabled == true)
            {
                Singleton<SoundsManager>.Instance.PlayPoopSound();
                Singleton<SoundsManager>.Instance.PlayFartSound();
            }

        }
    }
    /// <summary>
    /// Moves the player to the fixed wash pose through changePosAndRot.
    /// </summary>
    public void StartWashAnim()
    {
        changePosAndRot(WashPosition);
    }
    /// <summary>
    /// Saves the hands' local position and the raw x, y and z components of the local rotation
    /// quaternion, not Euler angles. When no powder step is running, it applies one step at once
    /// through OnBartendingEnd2, then sets powdering and fires the isPowdering trigger.
    /// OnBartendingEnd clears powdering so the next step can start.
    /// </summary>
    public void startPowderAnim()
    {
        preRX = HandsOrigen.localRotation.x;
        preRY = HandsOrigen.localRotation.y;
        preRZ = HandsOrigen.localRotation.z;
        preX = HandsOrigen.localPosition.x;
        preY = HandsOrigen.localPosition.y;
        preZ = HandsOrigen.localPosition.z;
        if (powdering == false)
        {
            Singleton<ReferenceManager>.Instance.OnBartendingEnd2();
            powdering = true;
            handsAnim.SetTrigger("isPowdering");
        }
    }
    /// <summary>
    /// One spoonful per call, ignored while isFeeding is set; OnCerilacFeed clears it after each
    /// spoon. The bar is shown and reset only when the panel is hidden, so the value written by
    /// earlier spoons stays on screen.
    /// </summary>
    public void PlayFeedingAnim()
    {
        if (isFeeding == false)
        {
            isFeeding = true;
            if (ProgressPanel.activeSelf == false)
            {
                ShowProgressBar();
            }

            ChangePlayerPosition(new Vector3(-8.838903f, 1.343895f, -15.13835f), new Vector3(28.3771f, -53.923f, 0f), new Vector3(21.83f, 0, 0));
            handsAnim.SetTrigger("isFeeding");
        }
    }
    /// <summary>
    /// Moves the powder effect to the powder in the hands before playing it.
    /// </summary>
    public void OnBartending()
    {
        powderEffect.gameObject.transform.position = powderHands.gameObject.transform.position;
        powderEffect.Play();
    }
    /// <summary>
    /// In level 3 this eats the food set by StartPickUpAnim: it hides it and adds 0.1 to
    /// HungerLevel, showing at most 100%. From the 0.15 set by InitLevel, with no DecreaseHealth
    /// calls, the ninth item takes it to about 1.05 and completes the level, once only thanks to
    /// foodCompleted. In other levels, or with no food set, a held item is dropped through its
    /// ToyPickup1 component.
    /// </summary>
    public void OnPickingUp()
    {
        if (currentLevel == 3 && destroyableObj != null)
        {
            destroyableObj.SetActive(false);
            Singleton<ReferenceManager>.Instance.HungerLevel += 0.1f;
            Singleton<ReferenceManager>.Instance.healthBar.value = Singleton<ReferenceManager>.Instance.HungerLevel;
            int perc = Singleton<ReferenceManager>.Instance.HungerLevel > 1f ? 100 : UnityEngine.Mathf.RoundToInt(Singleton<ReferenceManager>.Instance.HungerLevel * 100);
            Singleton<ReferenceManager>.Instance.healthText.text = perc + "%";
            if (Singleton<ReferenceManager>.Instance.healthBar.value >= 1.0 && foodCompleted == false)
            {
                foodCompleted = true;
                Singleton<ReferenceManager>.Instance.ShowCompleteDialog();
            }
        }
        else if (HasBabyItem == true)
        {
            GetBabyItem().GetComponent<ToyPickup1>().DropItem();
        }
    }
    /// <summary>
    /// Remembers the object and fires the isPicking trigger; OnPickingUp acts on the object
    /// afterwards.
    /// </summary>
    public void StartPickUpAnim(GameObject obj)
    {
        destroyableObj = obj;
        handsAnim.SetTrigger("isPicking");
    }
    public void OnBartendingEnd()
    {
        powdering = false;
    }
    /// <summary>
    /// Acts only when the held item is named "Powder", so BabyItem must not be null. Each call adds
    /// 0.25 and writes it to the bar: 25%, 50%, 75%, then 100% on the fourth call. At 1 the baby
    /// turns happy, the three diapers and the drawer become usable, the hands are marked empty and
    /// level 4 or 8 shows its next task. Any later call takes the else branch and repeats the same
    /// completion.
    /// </summary>
    public void OnBartendingEnd2()
    {
        if (BabyItem.name == "Powder")
        {
            if (powderLevel < 1)
            {
                powderLevel += 0.25f;
                Singleton<ReferenceManager>.Instance.progressbar.value = powderLevel;
                int perc = powderLevel * 100 > 100 ? 100 : UnityEngine.Mathf.RoundToInt(powderLevel * 100);
                Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                if (powderLevel >= 1)
                {
                    SetBabyHappyAnim(true);
                    isPowderd = true;
                    diapper1.GetComponent<Collider>().enabled = true;
                    diapper2.GetComponent<Collider>().enabled = true;
                    diapper3.GetComponent<Collider>().enabled = true;
                    drawer.GetComponent<Collider>().enabled = true;
                    Singleton<ReferenceManager>.Instance.HasBabyItem = false;
                    if (currentLevel == 4)
                    {
                        Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][5];
                    }
                    else if (currentLevel == 8)
                    {
                        Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][1];
                    }

                }
            }
            else
            {
                diapper1.GetComponent<Collider>().enabled = true;
                diapper2.GetComponent<Collider>().enabled = true;
                diapper3.GetComponent<Collider>().enabled = true;
                drawer.GetComponent<Collider>().enabled = true;
                SetBabyHappyAnim(true);
                isPowderd = true;
                Singleton<ReferenceManager>.Instance.HasBabyItem = false;
                if (currentLevel == 4)
                {
                    Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][5];
                }
                else if (currentLevel == 8)
                {
                    Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[currentLevel][1];
                }
            }

        }

    }

    /// <summary>
    /// One start point per level, 0 to 14; Start fills it.
    /// </summary>
    Vector3[] levelstartingPositions = new Vector3[15];
    /// <summary>
    /// Mouse-look rotationX per level, 15 entries matching levelstartingPositions.
    /// </summary>
    float[] fpsRotations = new float[] { 180, 0, 180, 180, 0, 180, 180, 0, 0, 180, 180, 180, 180, 0,180 };
    /// <summary>
    /// Places the player at the level's start point and sets the mouse look's rotationX;
    /// currentLevel must be between 0 and 14.
    /// </summary>
    public void setPosition()
    {
        Debug.Log(currentLevel);
        Debug.Log(levelstartingPositions[currentLevel]);
        fpsPlayer.transform.position = levelstartingPositions[currentLevel];
        fpsCamera.GetComponent<SmoothMouseLook>().rotationX = fpsRotations[currentLevel];
    }
    /// <summary>
    /// Pose tables for the bath steps, filled in Start.
    /// </summary>
    Vector3[] fpsPlayerAnimPositions = new Vector3[5];
    Vector3[] fpsMainCamAnimRotations = new Vector3[5];
    Vector3[] fpsWeaponCamAnimRotations = new Vector3[5];

    /// <summary>
    /// Sets currentLevel first so ResetAllObjects and everything after it see the new level, then
    /// resets all objects. Below maxLevelNo it opens the intro dialog, clears the held item, stops
    /// the poop sounds, resets progress, shows task 0 and moves the player. The level branch then
    /// turns on that level's objects. With level_no equal to maxLevelNo, only the finish panel is
    /// shown.
    /// </summary>
    public void InitLevel(int level_no)
    {
        currentLevel = level_no;
        ResetAllObjects();
        weaponCamera.GetComponent<Camera>().nearClipPlane = 0.16f;
        if (currentLevel < maxLevelNo)
        {
            if (gameFinishPanel.activeSelf)
            {
                gameFinishPanel.SetActive(false);
            }
            MsgCanvas.SetActive(true);
            mgsDialog.SetActive(true);
            if (isPaused) { isPaused = false; }
            // The title is one-based: level_no 0 shows "Level: 1".
            dialogTitleTxt.text = "Level: " + (level_no + 1);
            msgTxt.text = MsgArray.Instance.msgList[level_no][0];
            diapperCrib.GetComponent<SkinnedMeshRenderer>().enabled = true;
            faceCollider.GetComponent<Collider>().enabled = false;
            HasBabyItem = false;
            Singleton<SoundsManager>.Instance.poopSound.Stop();
            Singleton<SoundsManager>.Instance.fartSound.Stop();
            progress = 0;
            Singleton<ReferenceManager>.Instance.currentTaskMsg.text = MsgArray.Instance.taskMsgList[level_no][0];
            setPosition();
        }

        // Branches test level_no up to 7 and currentLevel from 8 on; both hold the same value
        // here.
        if (level_no == 0)
        {
            weaponCamera.GetComponent<Camera>().nearClipPlane = 0.16f;
            activatePath(0);
            choosniKitchen.SetActive(true);
            diapperCollider.GetComponent<Collider>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = true;
            isWashed = false;
            progress = 0;
            SetBabyCryAnim(true);

        }
        else if (level_no == 1)
        {
            activatePath(5);
            diapper1.SetActive(true);
            diapper2.SetActive(true);
            diapper3.SetActive(true);
            drawer.GetComponent<Collider>().enabled = true;
            diapperCollider.GetComponent<Collider>().enabled = true;
            faceCollider.GetComponent<Collider>().enabled = false;
            diapperCrib.GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Blend", 1f);
            isThrownToBasket = false;
            isCleanDiapperPickedUp = false;
            hasBabyDiaper = false;
            isHandWashed = false;
            SetBabyCryAnim(true);
        }
        else if (level_no == 2)
        {
            activatePath(0);
            feederKitchen.SetActive(true);
            diapperCollider.GetComponent<Collider>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = true;
            Singleton<ReferenceManager>.Instance.isWashed = false;
            isMilkAdded = false;
            milkKitchen.SetActive(true);
            milkKitchen.GetComponent<Renderer>().material.mainTexture = milkTextures[0];
            milkHand.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = milkTextures[0];
            SetBabyCryAnim(true);
            progress = 0;
        }
        else if (level_no == 3)
        {
            for (int i = 0; i < foods.Length; i++)
            {
                foods[i].SetActive(true);
            }
            // Level 3 starts at 15% hunger; each food eaten in OnPickingUp adds 10%.
            HungerLevel = 0.15f;
            healthBar.value = HungerLevel;
            healthText.text = (HungerLevel * 100) + "%";
            healthProgress.SetActive(true);
            Singleton<ReferenceManager>.Instance.activatePath(0);
            diapperCollider.GetComponent<Collider>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = false;

        }
        else if (level_no == 4)
        {
            // Level 4 starts with the dirty diaper on the baby and powder at 0; the clean diapers
            // and the drawer stay unusable until OnBartendingEnd2 finishes powdering.
            diapperCollider.GetComponent<Collider>().enabled = true;
            diapperCrib.SetActive(true);
            diapperCrib.GetComponent<SkinnedMeshRenderer>().enabled = true;
            faceCollider.GetComponent<Collider>().enabled = false;
            diapperCrib.GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Blend", 1f);
            isThrownToBasket = false;
            isPowderd = false;
            isDiaperCleen = false;
            Singleton<ReferenceManager>.Instance.activatePath(5);
            powder.SetActive(true);
            ProgressPanel.SetActive(true);
            isHandWashed = false;
            progressbar.value = 0;
            powderLevel = 0;

            progressText.text = "0%";
            diapper1.SetActive(true);
            diapper2.SetActive(true);
            diapper3.SetActive(true);
            diapper1.GetComponent<Collider>().enabled = false;
            diapper2.GetComponent<Collider>().enabled = false;
            diapper3.GetComponent<Collider>().enabled = false;
            drawer.GetComponent<Collider>().enabled = false;
            SetBabyCryAnim(true);
        }
        else if (level_no == 5)
        {
            // Shows 90% here; StartPoopAnim then sets the bar to full when the step starts.
            wanaPoop = true;
            poopProgress.SetActive(true);
            poopBar.value = 0.9f;
            poopText.text = "90%";
        }
        else if (level_no == 6)
        {
            // The loop runs over babyToys.Length but indexes roomToys, so roomToys needs at least
            // as many entries.
            for (int i = 0; i < babyToys.Length; i++)
            {
                roomToys[i].transform.GetComponent<Collider>().enabled = true;
            }
            diapperCollider.GetComponent<Collider>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = true;
            // Random.Range with int arguments excludes the upper bound, so RequiredToyId is 0 to
            // 8; the message then inserts that toy's name.
            GenerateRandomToyId(0, 9);
            msgTxt.text = string.Format(MsgArray.Instance.msgList[level_no][0], MsgArray.Instance.toyNames[RequiredToyId]);
            StopAllBabyAnims();
        }
        else if (level_no == 7)
        {
            // Level 7 resets the bath: tub, soap and shampoo colliders off, the swim tube back in
            // the washroom, and all bath step flags cleared.
            diapperCollider.GetComponent<Collider>().enabled = true;
            diapperCrib.SetActive(true);
            diapperCrib.GetComponent<SkinnedMeshRenderer>().enabled = true;
            faceCollider.GetComponent<Collider>().enabled = false;
            diapperCrib.GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Blend", 1f);
            isThrownToBasket = false;
            isPowderd = false;
            isDiaperCleen = false;
            Singleton<ReferenceManager>.Instance.activatePath(5);
            ProgressPanel.SetActive(true);
            isHandWashed = false;
            progressbar.value = 0;
            powderLevel = 0;
            isBabyInTub = false;
            progressText.text = "0%";

            tub.GetComponent<Collider>().enabled = false;
            hasBabyBathed = false;
            hasBabyInHands = false;
            hasSoaped = false;
            hasShampooed = false;
            Singleton<ReferenceManager>.Instance.SetMapPoint(1);
            shampooWashroom.GetComponent<Collider>().enabled = false;
            soapWashroom.GetComponent<Collider>().enabled = false;
            tubePutObject.GetComponent<Collider>().enabled = false;
            tubeWashroom.SetActive(true);
            tubeHand.SetActive(false);
            tubeCrib.SetActive(false);
            tubeWashroom.SetActive(true);
            showerWashroom.SetActive(true);
            soapHand.SetActive(false);
            shampooHand.SetActive(false);
            shampooWashroom.SetActive(true);
        }
        else if (currentLevel == 8)
        {
            // Level 8 starts after the diaper steps: old diaper gone, thrown, clean and hands
            // washed are set to done, powdering starts at 0, and the wardrobe clothes become
            // pickable.
            diapperCollider.GetComponent<Collider>().enabled = false;
            diapperCrib.SetActive(false);
            diapperCrib.GetComponent<SkinnedMeshRenderer>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = true;
            diapperCrib.GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Blend", 0f);
            isThrownToBasket = true;
            isPowderd = false;
            isDiaperCleen = true;
            powder.SetActive(true);
            ProgressPanel.SetActive(true);
            isHandWashed = true;
            progressbar.value = 0;
            Singleton<ReferenceManager>.Instance.SetMapPoint(1);
            powderLevel = 0;
            isBabyNaked = true;
            progressText.text = "0%";
            diapper1.SetActive(true);
            diapper2.SetActive(true);
            diapper3.SetActive(true);
            diapper1.GetComponent<Collider>().enabled = false;
            diapper2.GetComponent<Collider>().enabled = false;
            diapper3.GetComponent<Collider>().enabled = false;
            drawer.GetComponent<Collider>().enabled = false;
            for (int i = 0; i < clothesHand.Length; i++)
            {
                clothesHand[i].SetActive(false);
                clothesWardrobe[i].SetActive(true);
                clothesWardrobe[i].GetComponent<Collider>().enabled = true;
            }
        }
        else if (currentLevel == 9)
        {
            // Level 9 repeats the level 2 milk setup and dresses both baby models in the clothes
            // chosen by clothes_id.
            feederKitchen.SetActive(true);
            diapperCollider.GetComponent<Collider>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = true;
            Singleton<ReferenceManager>.Instance.isWashed = false;
            isMilkAdded = false;
            milkKitchen.SetActive(true);
            milkKitchen.GetComponent<Renderer>().material.mainTexture = milkTextures[0];
            milkHand.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = milkTextures[0];
            Singleton<ReferenceManager>.Instance.SetMapPoint(0);
            SetBabyCryAnim(true);
            progress = 0;
            babyDressObject.SetActive(true);
            babyDressObject.GetComponent<Renderer>().material.mainTexture = babyClothes[clothes_id];
            diapperCrib.GetComponent<SkinnedMeshRenderer>().enabled = false;
            babyDressObject2.SetActive(true);
            babyDressObject2.GetComponent<Renderer>().material.mainTexture = babyClothes[clothes_id];
            diapperCrib2.GetComponent<SkinnedMeshRenderer>().enabled = false;
            roomBlanket.SetActive(true);
            roomBlanket.GetComponent<Collider>().enabled = true;
        }
        else if (currentLevel == 10)
        {

            // Level 10 puts the dressed baby to sleep under the blanket and brings out the chicken
            // and oven.
            babyDressObject.SetActive(true);
            babyDressObject.GetComponent<Renderer>().material.mainTexture = babyClothes[clothes_id];
            babyBlanket.SetActive(true);
            roomBlanket.SetActive(false);
            chickenSteam.Stop();
            chickenSteamTable.Stop();
            Singleton<ReferenceManager>.Instance.SetMapPoint(2);
            chickenFridge.SetActive(true);
            microwaveOven.SetActive(true);
            babyAnim.SetBool("isSleeping", true);
        }
        else if (currentLevel == 11)
        {
            // Level 11 keeps milkKitchen's collider off until ShowMilkingProgress reports the
            // coffee added.
            babyDressObject.SetActive(true);
            babyDressObject.GetComponent<Renderer>().material.mainTexture = babyClothes[clothes_id];
            babyBlanket.SetActive(true);
            roomBlanket.SetActive(false);
            Singleton<ReferenceManager>.Instance.SetMapPoint(0);
            cupSteam.Stop();
            mugSteam.Stop();
            babyDressObject.SetActive(true);
            babyDressObject.GetComponent<Renderer>().material.mainTexture = babyClothes[clothes_id];
            babyAnim.SetBool("isSleeping", true);
            mugMachine.SetActive(true);
            cup2Table.SetActive(true);
            milkKitchen.SetActive(true);
            milkKitchen.GetComponent<Renderer>().material.mainTexture = milkTextures[0];
            milkHand.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = milkTextures[0];
            Constants.EnableCollider(milkKitchen, false);
            teaPack.SetActive(true);
            teaMaker.SetActive(true);
        }
        else if (currentLevel == 12)
        {
            // Level 12 uses the second milk texture and starts with the cerilac pack, spoon and
            // bowl in place and every hand-held or mixed version hidden.
            milkKitchen.GetComponent<Collider>().enabled = false;
            fridgeDoorUpper.GetComponent<Collider>().enabled = false;
            fridgeObject.GetComponent<Collider>().enabled = true;
            cerilacPack.SetActive(true);
            spoon.SetActive(true);
            bowl.SetActive(true);
            milkKitchen.SetActive(true);
            milkKitchen.GetComponent<Renderer>().material.mainTexture = milkTextures[1];
            milkHand.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture = milkTextures[1];
            isCerilacReady = false;
            cerilacPackHand.SetActive(false);
            spoonHand.SetActive(false);
            bowlHand.SetActive(false);
            catleHand.SetActive(false);
            cerilacMat.SetActive(false);
            cerilacMatHand.SetActive(false);
            cerilacMatComplete.SetActive(false);
            waterBowl.SetActive(false);
            spoonHand.SetActive(false);
            cerlacMatPlate.SetActive(false);
            Singleton<ReferenceManager>.Instance.SetMapPoint(0);
        }
        else if (currentLevel == 13)
        {
            // Level 13 sets up the chair, kettle, napkin and bowl for feeding, with the drop point
            // off until the plate is poured.
            SetBabyCryAnim(true);
            fridgeDoorUpper.GetComponent<Collider>().enabled = false;
            chair.SetActive(true);
            catle.SetActive(true);
            napkin.SetActive(true);
            babyChair.SetActive(false);
            bowlFridge.SetActive(true);
            bowl.SetActive(false);
            chair.GetComponent<Collider>().enabled = true;
            catleChair.SetActive(false);
            spoonHand.SetActive(false);
            napkinHand.SetActive(false);
            napkinBabyChair.SetActive(false);
            kitchenItemDrop.GetComponent<Collider>().enabled = false;
            diapperCollider.GetComponent<Collider>().enabled = false;
            faceCollider.GetComponent<Collider>().enabled = true;
            fridgeObject.GetComponent<Collider>().enabled = true;
            Singleton<ReferenceManager>.Instance.SetMapPoint(1);
        }
        else if (level_no == maxLevelNo)
        {
            MsgCanvas.SetActive(true);
            gameFinishPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Clears every baby, baby-chair and hand animator bool used by the level steps, so no
    /// animation carries over into a new level.
    /// </summary>
    public void StopAllBabyAnims()
    {
        babyAnimHand.SetBool("isHappy", false);
        babyAnimWashroom.SetBool("isClapping", false);
        babyAnim.SetBool("isHappy", false);
        babyAnim.SetBool("isDrinkingMilk", false);
        babyAnim.SetBool("isLaughing", false);
        babyAnim.SetBool("isAngry", false);
        babyAnim.SetBool("isCrying", false);
        babyAnim2.SetBool("isDrinkingMilk", false);
        babyAnim2.SetBool("isLaughing", false);
        babyAnim2.SetBool("isHappy", false);
        babyAnim2.SetBool("isSleeping", false);

        //Start Baby Chair Anim
        babyChairAnim.SetBool("isSitLaughing", false);
        babyChairAnim.SetBool("isSitHappy", false);
        babyChairAnim.SetBool("isSitEating", false);
        babyChairAnim.SetBool("isSitCrying", false);
        babyChairAnim.SetBool("isSitIdl", false);

        //End Baby Chair Anim

        handsAnim.SetBool("isBabyPicking", false);
        handsAnim.SetBool("isSoaping", false);
        handsAnim.SetBool("isShowering", false);
        handsAnim.SetBool("isSoapingHand", false);
        handsAnim.SetBool("isShampoo", false);
    }

    /// <summary>
    /// Random.Range with ints returns min up to max minus one.
    /// </summary>
    public void GenerateRandomToyId(int min, int max)
    {
        RequiredToyId = UnityEngine.Random.Range(min, max);
    }


    /// <summary>
    /// Closes the dialog and shows the task panel. After an error dialog the paused timer resumes;
    /// otherwise a new countdown starts with the level's time, so level 1, for example, gets 100.
    /// Level 3 also sets isHealthLevel.
    /// </summary>
    public void OnMsgPositiveBtnClick()
    {

        MsgCanvas.SetActive(false);
        mgsDialog.SetActive(false);
        currenTaskContent.SetActive(true);
        if (wasError)
        {
            wasError = false;
            Singleton<CountDownTimer>.Instance.PlayTimer();
        }
        else
        {
            Debug.Log("Timer" + currentLevel + levelTimes.Length);
            if (levelTimes.Length > currentLevel)
            {
                Singleton<CountDownTimer>.Instance.StartTimer(levelTimes[currentLevel]);
            }

        }
        if (currentLevel == 3)
        {
            isHealthLevel = true;
        }
        weaponCamera.GetComponent<Camera>().nearClipPlane = 0.16f;
    }


    /// <summary>
    /// Puts every prop, collider, particle system, flag and sound back to one baseline: level props
    /// hidden, hands empty, progress 0 and all paths hidden. InitLevel calls it before turning on
    /// the level's own objects, and OnGameOver calls it directly. It reads currentLevel to decide
    /// whether the mini map shows, so currentLevel must already hold the level being set up.
    /// </summary>
    public void ResetAllObjects()
    {
        tubeBabyHand.SetActive(false);
        if (fpsCamera.transform.GetChild(0).GetComponent<ObiSimpleFluidRenderer>().isActiveAndEnabled == true)
        {
            fpsCamera.transform.GetChild(0).GetComponent<ObiSimpleFluidRenderer>().enabled = false;
        }

        milkKitchen.GetComponent<Collider>().enabled = true;
        isCerilacReady = false;
        fridgeDoorUpper.GetComponent<Collider>().enabled = true;
        cerlacMatSpoon.SetActive(false);
        spoonPlate.SetActive(true);
        spoonPlateHand.SetActive(false);
        cerilacPack.SetActive(false);
        spoon.SetActive(false);
        bowl.SetActive(false);
        catle.SetActive(false);
        isBabyInChair = false;
        hasBabyNapkin = false;
        hasBabyCatle = true;
        isPouringBowlCerilac = false;
        hasFeeded = false;
        isPouringCerilac = false;
        isCerilacPoured = false;
        isShaking = false;
        hasShaken = false;
        iswaterAdded = false;
        isPouringCerilacInPlate = false;
        isFeeding = false;
        hasPouredCerilacInPlate = false;
        milkKitchen.SetActive(false);
        milkKitchen.GetComponent<BoxCollider>().enabled = false;
        isCerilacReady = false;
        cerilacPackHand.SetActive(false);
        spoonHand.SetActive(false);
        bowlHand.SetActive(false);
        catleHand.SetActive(false);
        cerilacMat.SetActive(false);
        cerilacMatHand.SetActive(false);
        cerilacMatComplete.SetActive(false);
        waterBowl.SetActive(false);
        spoonHand.SetActive(false);
        cerlacMatPlate.SetActive(false);
        fridgeObject.GetComponent<Collider>().enabled = false;
        chair.SetActive(false);
        catle.SetActive(false);
        napkin.SetActive(false);
        babyChair.SetActive(false);
        bowlFridge.SetActive(false);
        bowl.SetActive(false);
        chair.GetComponent<Collider>().enabled = true;
        catleChair.SetActive(false);
        spoonHand.SetActive(false);
        napkinHand.SetActive(false);
        napkinBabyChair.SetActive(false);
        kitchenItemDrop.GetComponent<Collider>().enabled = false;
        cofeeParticles.Stop();
        milkParticles.Stop();
        feaderDoubleShaded.SetActive(false);
        feederKitchen.GetComponent<FeederPickup>().botle.SetActive(true);
        spotLight.SetActive(false);
        if (OpenOven.Instance != null)
        {
            OpenOven.Instance.SetOvenRotation(false);
        }

        // The same rotation SetBabyCryAnim gives the baby when it is not crying.
        baby.transform.rotation = Quaternion.Euler(-73.9f, 90, 0);
        ObiSolvers2.SetActive(true);
        babyWashRoomFace.GetComponent<Renderer>().materials[0].mainTexture = faceTexture1;
        babyWashroomBody.GetComponent<Renderer>().material.mainTexture = faceTexture1;
        soapyBubbles.Stop();
        showerWater.GetComponent<ParticleSystem>().Stop();
        showerWater.SetActive(false);
        ObiSolvers.SetActive(false);
        fpsCamera.GetComponent<SmoothMouseLook>().enabled = true;
        hose2.GetComponent<ParticleSystem>().Stop();
        hose1.GetComponent<ParticleSystem>().Stop();
        ObiSolvers.GetComponent<ObiEmitterShapeDisk>().enabled = true;
        // The mini map shows only from level 7 up, the same split SetMapPoint uses.
        if (currentLevel < 7)
        {
            if (miniMap.activeSelf)
            {
                miniMap.SetActive(false);
            }
        }
        else
        {
            if (miniMap.activeSelf == false)
            {
                miniMap.SetActive(true);
            }
        }
        cofeeSprite.SetActive(false);
        mugMachine.SetActive(false);
        mugHand.SetActive(false);
        cup1Table.SetActive(false);
        cupHand1.SetActive(false);
        cup2Table.SetActive(false);
        cupHand2.SetActive(false);
        Constants.EnableCollider(milkKitchen, true);
        teaPack.SetActive(false);
        teaPackHand.SetActive(false);
        teaMaker.SetActive(false);
        isCup1Cleen = false;
        isCup2Cleen = false;
        isMilkPoured = false;
        isTeaPoured = false;
        isCofeeReady = false;
        isCoffeeAdded = false;
        isAddingCoffee = false;
        isCoffeeAdded = false;
        isPouringCoffee = false;
        isCoffeeAddedToCup = false;
        isMakingCoffee = false;
        Constants.SetMateraial(cup1Table, 0.0f);
        Constants.SetMateraial(cup2Table, 0.0f);
        Constants.SetMateraial(cupHand1, 0.0f);
        Constants.SetMateraial(cupHand2, 0.0f);
        if (OpenOven.Instance != null)
        {
            OpenOven.Instance.SetOven(false);
        }
        microwaveOven.SetActive(false);
        tablePickup.GetComponent<Collider>().enabled = false;
        ovenStart.GetComponent<Collider>().enabled = false;
        hasChicken = false;
        chickenFridge.SetActive(false);
        chickenHand.SetActive(false);
        chickenOven.SetActive(false);
        chickenTable.SetActive(false);
        isChickenRoasted = false;
        isChickenRoasting = false;
        hasGivenMilk = false;
        babyBlanket.SetActive(false);
        handBlanket.SetActive(false);
        roomBlanket.SetActive(true);
        roomBlanket.GetComponent<Collider>().enabled = true;
        babyDressObject2.SetActive(false);
        diapperCrib2.GetComponent<SkinnedMeshRenderer>().enabled = true;
        diapperCrib.GetComponent<SkinnedMeshRenderer>().enabled = true;
        OpenWardrobe.Instance.SetupDoors(false);
        babyDressObject.SetActive(false);
        hasBabyClothes = false;
        // The wardrobe clothes are visible but not pickable; level 8 turns their colliders on.
        for (int i = 0; i < clothesHand.Length; i++)
        {
            clothesHand[i].SetActive(false);
            clothesWardrobe[i].SetActive(true);
            clothesWardrobe[i].GetComponent<Collider>().enabled = false;
        }
        hasBabyClothes = false;
        tubeWashroom.SetActive(false);
        tubeHand.SetActive(false);
        tubeCrib.SetActive(false);
        isBabyInTub = false;
        tubeWashroom.SetActive(false);
        showerWashroom.SetActive(false);
        showerHand.SetActive(false);
        soapHand.SetActive(false);
        shampooHand.SetActive(false);
        shampooWashroom.SetActive(false);
        babyHand.SetActive(false);
        baby.SetActive(true);
        babyWashRooom.SetActive(false);
        isTubFilled = false;
        hasSoaped = false;
        hasShampooed = false;
        isSoaping = false;
        isShowering = false;
        isUsingShampoo = false;
        hasShowered = false;
        isBabyNaked = false;
        hasSwimTube = false;
        // Puts the tub water back at -1.74, the height ShowTubFilling fills from.
        Vector3 pos = new Vector3(tubWater.transform.localPosition.x, -1.74f, tubWater.transform.localPosition.z);
        tubWater.transform.localPosition = pos;
        startTubFilling = false;
        runningWaterTub.Stop();
        babyMatrix.GetComponent<Collider>().enabled = false;
        wasError = false;
        wanaPoop = false;
        foodCompleted = false;
        powdering = false;
        currenTaskContent.SetActive(false);
        baby.SetActive(true);
        baby2.SetActive(false);
        choosniHands.SetActive(false);
        feederHands.SetActive(false);
        choosniKitchen.SetActive(false);
        choosnCrib.SetActive(false);
        choosniCrib2.SetActive(false);
        isWashed = false;
        progressImage.color = pStartColor;
        powderLevel = 0;
        progress = 0;
        diapper1.SetActive(false);
        diapper2.SetActive(false);
        diapper3.SetActive(false);
        diapperCollider.GetComponent<Collider>().enabled = false;
        diapperCrib.GetComponent<SkinnedMeshRenderer>().material.SetFloat("_Blend", 0f);
        isThrownToBasket = false;
        isCleanDiapperPickedUp = false;
        hasBabyDiaper = false;
        isDiaperCleen = false;
        feederKitchen.SetActive(false);
        feederCrib.SetActive(false);
        feederCribe2.SetActive(false);
        milkKitchen.SetActive(false);
        isMilkAdded = false;
        powder.SetActive(false);
        diaperOnTable.SetActive(false);
        for (int i = 0; i < foods.Length; i++)
        {
            foods[i].SetActive(false);
        }
        for (int i = 0; i < levelPaths.Length; i++)
        {
            levelPaths[i].SetActive(false);
        }

        healthProgress.SetActive(false);
        ProgressPanel.SetActive(false);
        diapperHand.SetActive(false);
        isHealthLevel = false;
        // Uses babyToys.Length for roomToys and handToys too, so all three arrays need at least
        // that many entries.
        for (int i = 0; i < babyToys.Length; i++)
        {
            babyToys[i].SetActive(false);
            roomToys[i].SetActive(true);
            roomToys[i].transform.GetComponent<Collider>().enabled = false;
            handToys[i].SetActive(false);
        }
        powderHands.SetActive(false);
        powder.SetActive(false);
        Singleton<ReferenceManager>.Instance.powder.GetComponent<Collider>().enabled = true;
        // BabyItem and HasBabyItem are cleared together here.
        BabyItem = null;
        HasBabyItem = false;
        isPooping = false;
        poopToilet.SetActive(false);
        poopProgress.SetActive(false);
        HandsWashObject.SetActive(false);
        this.PauseMenu.SetActive(false);
        isHandWashed = false;

        drawerAnim.SetBool("isOpen", false);
        fridgeAnim1.SetBool("isOpen", false);
        fridgeAnim2.SetBool("isOpen", false);
        isFeederCoverOffed = false;
        isMilkCoverOffed = false;
        isPooped = false;
        isPoopFlushed = false;
        StopAllBabyAnims();
        milkHand.SetActive(false);
        Singleton<SoundsManager>.Instance.StopAllSounds();
    }

    /// <summary>
    /// Pauses the timer, stops background music, shows "Done!" and stops the crying.
    /// MaxCompletedLevel advances only when the finished level is the highest unlocked one:
    /// finishing level 3 with it at 3 makes it 4, while replaying level 1 leaves it at 4. The
    /// completion dialog opens 4 seconds later through Invoke by method name, so OnLevelComplete
    /// must keep that exact name.
    /// </summary>
    public void ShowCompleteDialog()
    {
        Singleton<CountDownTimer>.Instance.PauseTimer();
        Singleton<SoundsManager>.Instance.bgSound.Stop();
        Singleton<ReferenceManager>.Instance.currentTaskMsg.text = "Done!";
        SetBabyCryAnim(false);
        Singleton<SoundsManager>.Instance.PlayLevelCompleteSound();

        isHealthLevel = false;

        if (currentLevel == MaxCompletedLevel)
        {
            MaxCompletedLevel = currentLevel + 1;
        }
        Invoke("OnLevelComplete", 4.0f);
    }

    /// <summary>
    /// Stops the happy and milking sounds, shows the completion dialog with the level's message 2
    /// and then shows and loads an ad.
    /// </summary>
    public void OnLevelComplete()
    {
        Singleton<SoundsManager>.Instance.babyHappySound.Stop();
        Singleton<SoundsManager>.Instance.babyMilkingSound.Stop();
        MsgCompleteDialog.SetActive(true);
        MsgCanvas.SetActive(true);
        dialogCompleteTitle.text = "Level Completed";
        dialogCompleteMsg.text = MsgArray.Instance.msgList[currentLevel][2];
        adManager.Instance.ShowAd();
        adManager.Instance.LoadAd(true);
    }



    /// <summary>
    /// For each listed clip that is playing, stops it and sets its was* flag, which OnButtonResume
    /// reads. Only clips checked here are restarted on resume.
    /// </summary>
    public void PauseAllSounds()
    {
        if (Singleton<SoundsManager>.Instance.poopSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.poopSound.Stop();
            wasPoopPlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.milkpouringSound2.isPlaying)
        {
            Singleton<SoundsManager>.Instance.milkpouringSound2.Stop();
            wasPlayingWater3 = true;
        }
        if (Singleton<SoundsManager>.Instance.babyHappySound2.isPlaying)
        {
            Singleton<SoundsManager>.Instance.babyHappySound2.Stop();
            wasPlayingBabyHappy2 = true;
        }
        if (Singleton<SoundsManager>.Instance.fartSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.fartSound.Stop();
            wasFartPlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.babyCrySound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.babyCrySound.Stop();
            wasCryingPlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.toiletFlushSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.toiletFlushSound.Stop();
            wasFlushPlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.milkpouringSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.milkpouringSound.Stop();
            wasMilkPouringPlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.babyHappySound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.babyHappySound.Stop();
            wasBabyHappyPlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.waterWashSound1.isPlaying)
        {
            Singleton<SoundsManager>.Instance.waterWashSound1.Stop();
            wasWash1Playing = true;
        }
        if (Singleton<SoundsManager>.Instance.waterWashSound2.isPlaying)
        {
            Singleton<SoundsManager>.Instance.waterWashSound2.Stop();
            wasWash2Playing = true;
        }
        if (Singleton<SoundsManager>.Instance.cofeeMachinSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.cofeeMachinSound.Stop();
            wasCoffeePlaying = true;
        }
        if (Singleton<SoundsManager>.Instance.ovenSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.ovenSound.Stop();
            wasOvenPlaying = true;
        }

    }

    /// <summary>
    /// Acts only while isPaused is true, which OnButtonPause sets before calling it. Each of the
    /// four main baby animator bools that is on is turned off and recorded in a was*Anim flag.
    /// </summary>
    public void PauseAllAnimations()
    {
        if (isPaused)
        {
            if (babyAnim.GetBool("isHappy"))
            {
                babyAnim.SetBool("isHappy", false);
                wasPlayingBabyHappyAnim = true;
            }
            if (babyAnim.GetBool("isCrying"))
            {
                babyAnim.SetBool("isCrying", false);
                wasPlayingBabyCryAnim = true;
            }
            if (babyAnim.GetBool("isLaughing"))
            {
                babyAnim.SetBool("isLaughing", false);
                wasPlayingBabyLaughingAnim = true;
            }

            if (babyAnim.GetBool("isDrinkingMilk"))
            {
                babyAnim.SetBool("isDrinkingMilk", false);
                wasPlayingBabyDrinkingAnim = true;
            }
        }
    }

    /// <summary>
    /// Needs isPaused to be false, so OnButtonResume clears it first. Each recorded bool is turned
    /// back on and its record cleared.
    /// </summary>
    public void PlayAllAnimations()
    {
        if (isPaused == false)
        {
            if (wasPlayingBabyDrinkingAnim)
            {
                wasPlayingBabyDrinkingAnim = false;
                babyAnim.SetBool("isDrinkingMilk", true);
            }
            if (wasPlayingBabyCryAnim)
            {
                wasPlayingBabyCryAnim = false;
                babyAnim.SetBool("isCrying", true);
            }
            if (wasPlayingBabyHappyAnim)
            {
                wasPlayingBabyHappyAnim = false;
                babyAnim.SetBool("isHappy", true);
            }
            if (wasPlayingBabyLaughingAnim)
            {
                wasPlayingBabyLaughingAnim = false;
                babyAnim.SetBool("isLaughing", true);
            }
        }
    }
    /// <summary>
    /// Chooses the error text by level. Level 6 names the required toy, level 10 asks for hand
    /// washing, and level 1 asks for the diaper throw, then for hand washing. If both level 1 steps
    /// are done, no dialog opens. Other levels use their message 1.
    /// </summary>
    public void showErrorMsg()
    {
        if (currentLevel == 6)
        {
            string msg = string.Format(MsgArray.Instance.msgList[currentLevel][1], MsgArray.Instance.toyNames[RequiredToyId]);
            ShowErrorDialog("Complete Task", msg);
        }
        else if (currentLevel == 10)
        {
            ShowErrorDialog("Complete Task", "Wash Hands first.");
        }
        else if (currentLevel == 1)
        {
            if (isThrownToBasket == false)
            {
                ShowErrorDialog("Complete Task", "Pull Of diaper and throw it in the trash bin first.");
            }
            else if (isHandWashed == false)
            {
                ShowErrorDialog("Complete Task", "Wash Hands first.");
            }
        }
        else
        {
            ShowErrorDialog("Complete Task", MsgArray.Instance.msgList[currentLevel][1]);
        }

    }

    /// <summary>
    /// Pauses the timer and sets wasError, so closing the dialog through OnMsgPositiveBtnClick
    /// resumes that timer rather than restarting it.
    /// </summary>
    public void ShowErrorDialog(string title, string msg)
    {
        Singleton<CountDownTimer>.Instance.PauseTimer();
        wasError = true;
        dialogTitleTxt.text = title;
        msgTxt.text = msg;
        mgsDialog.SetActive(true);
        MsgCanvas.SetActive(true);
    }
    /// <summary>
    /// Same as ShowErrorDialog with a fixed title and the level's message 3.
    /// </summary>
    public void showErrorMsg2()
    {
        Singleton<CountDownTimer>.Instance.PauseTimer();
        wasError = true;
        dialogTitleTxt.text = "Task is Incomplete";
        msgTxt.text = MsgArray.Instance.msgList[currentLevel][3];
        mgsDialog.SetActive(true);
        MsgCanvas.SetActive(true);
    }
    /// <summary>
    /// Moves to the next index; after level 13 this is 14, and InitLevel then shows the finish
    /// panel.
    /// </summary>
    public void onCompleteNext()
    {
        Singleton<SoundsManager>.Instance.PlayBGSound();
        MsgCompleteDialog.SetActive(false);
        MsgCanvas.SetActive(false);
        previousLevel = currentLevel;
        currentLevel++;
        if (currentLevel > 0) { InitLevel(currentLevel); }
    }
    /// <summary>
    /// Stops all sounds before restarting background music, then sets up the same level again.
    /// </summary>
    public void onCompleteRetry()
    {
        MsgCompleteDialog.SetActive(false);
        gameOverPanel.SetActive(false);
        MsgCanvas.SetActive(false);
        Singleton<SoundsManager>.Instance.StopAllSounds();
        previousLevel = currentLevel;
        Singleton<SoundsManager>.Instance.PlayBGSound();
        InitLevel(currentLevel);
    }
    /// <summary>
    /// Returns to the home menu and sets currentLevel to 0 without resetting objects; the next
    /// InitLevel does that.
    /// </summary>
    public void onCompleteHome()
    {
        Singleton<SoundsManager>.Instance.PlayBGSound();
        MsgCompleteDialog.SetActive(false);
        MsgCanvas.SetActive(true);
        gameOverPanel.SetActive(false);
        Singleton<SoundsManager>.Instance.gameOver.Stop();
        currentLevel = 0;
        HomeMenu.SetActive(true);
    }
    /// <summary>
    /// true switches to the crib baby model and clears its other mood bools; false only clears
    /// crying. The rotation and sound then follow the isCrying bool just set: -65.3 with the cry
    /// sound, or -73.9 with the cry sound stopped. Every other SetBaby* method calls this with
    /// false first, so each starts from the non-crying pose.
    /// </summary>
    public void SetBabyCryAnim(bool val)
    {
        if (babyAnim != null)
        {
            if (val == true)
            {
                baby.SetActive(true);
                baby2.SetActive(false);
                babyAnim.SetBool("isHappy", false);
                babyAnim.SetBool("isDrinkingMilk", false);
                babyAnim.SetBool("isLaughing", false);
                babyAnim.SetBool("isAngry", false);
                babyAnim2.SetBool("isSleeping", false);
            }
            babyAnim.SetBool("isCrying", val);
            if (babyAnim.GetBool("isCrying"))
            {
                baby.transform.rotation = Quaternion.Euler(-65.3f, 90, 0);
                Singleton<SoundsManager>.Instance.PlayBabyCrySound();
            }
            else
            {
                baby.transform.rotation = Quaternion.Euler(-73.9f, 90, 0);
                Singleton<SoundsManager>.Instance.babyCrySound.Stop();
            }

        }
    }
    /// <summary>
    /// Stops crying first, then sets isHappy; a happy baby is turned to -88.9 with the happy sound,
    /// otherwise it goes back to -73.9 and the sound stops.
    /// </summary>
    public void SetBabyHappyAnim(bool val)
    {
        if (babyAnim != null)
        {
            SetBabyCryAnim(false);
            babyAnim.SetBool("isHappy", val);
            if (babyAnim.GetBool("isHappy"))
            {
                baby.transform.rotation = Quaternion.Euler(-88.9f, 90, 0);
                Singleton<SoundsManager>.Instance.PlayBabyHappySound();
            }
            else
            {
                baby.transform.rotation = Quaternion.Euler(-73.9f, 90, 0);
                Singleton<SoundsManager>.Instance.babyHappySound.Stop();
            }
        }
    }

    /// <summary>
    /// Switches to the second baby model and sets its drinking bool and sound. If that model is
    /// showing, level 0 puts the choosni in its crib slot and levels 2 and 9 put the feeder there.
    /// </summary>
    public void SetBabyDrinkingMilkAnim(bool val)
    {
        if (babyAnim != null)
        {
            SetBabyCryAnim(false);
            baby.SetActive(false);
            baby2.SetActive(true);
            babyAnim2.SetBool("isDrinkingMilk", val);
            if (babyAnim2.GetBool("isDrinkingMilk"))
            {
                Singleton<SoundsManager>.Instance.PlayBabyMilkingSound();
            }
            else
            {
                Singleton<SoundsManager>.Instance.babyMilkingSound.Stop();
            }
            if (baby2.activeSelf)
            {
                if (currentLevel == 0)
                {
                    choosniCrib2.SetActive(true);
                    feederCribe2.SetActive(false);
                }
                else if (currentLevel == 2 || currentLevel == 9)
                {
                    choosniCrib2.SetActive(false);
                    feederCribe2.SetActive(true);
                }
            }

        }
    }
    /// <summary>
    /// Stops crying and sets isAngry; only the angry state changes the rotation, and no sound is
    /// played.
    /// </summary>
    public void SetBabyAngryAnim(bool val)
    {
        if (babyAnim != null)
        {
            SetBabyCryAnim(false);
            babyAnim.SetBool("isAngry", val);
            if (babyAnim.GetBool("isAngry"))
            {
                baby.transform.rotation = Quaternion.Euler(-71.54f, 90, 0);
            }
        }
    }
    /// <summary>
    /// Switches to the second baby model, clears drinking and sets sleeping to val.
    /// </summary>
    public void SetBabySleepAnim(bool val)
    {
        if (babyAnim != null)
        {
            SetBabyCryAnim(false);
            baby.SetActive(false);
            baby2.SetActive(true);
            babyAnim2.SetBool("isDrinkingMilk", false);
            babyAnim2.SetBool("isSleeping", val);
        }
    }

    /// <summary>
    /// Stops crying, sets isLaughing and plays the happy sound while laughing; unlike
    /// SetBabyHappyAnim, the rotation is not reset when val is false.
    /// </summary>
    public void SetBabyLaughingAnim(bool val)
    {
        if (babyAnim != null)
        {
            SetBabyCryAnim(false);
            babyAnim.SetBool("isLaughing", val);
            if (babyAnim.GetBool("isLaughing"))
            {
                baby.transform.rotation = Quaternion.Euler(-71.54f, 90, 0);
                Singleton<SoundsManager>.Instance.PlayBabyHappySound();
            }
            else
            {
                Singleton<SoundsManager>.Instance.babyHappySound.Stop();
            }
        }
    }
    /// <summary>
    /// Stops crying and sets isClapping on the crib baby's animator, turning the baby only when
    /// clapping.
    /// </summary>
    public void SetBabyClappingAnim(bool val)
    {
        if (babyAnim != null)
        {
            SetBabyCryAnim(false);
            babyAnim.SetBool("isClapping", val);
            if (babyAnim.GetBool("isClapping"))
            {
                baby.transform.rotation = Quaternion.Euler(-71.54f, 90, 0);
            }
        }
    }
    public void OnButtonHomePlay()
    {
        HomeMenu.SetActive(false);
        LevelMenu.SetActive(true);
    }
    public void OnButtonHomeLike()
    {

    }

    /// <summary>
    /// Flips the stored sound setting between 1 and 0 and updates the button sprite and SetValume
    /// with the same pairing Start uses.
    /// </summary>
    public void OnButtonHomeSound()
    {
        if (Constants.isSoundEnabled == 1)
        {
            Constants.SetSound(0);
            btnSound.GetComponent<UnityEngine.UI.Image>().sprite = soundDisabledImage;
            Singleton<SoundsManager>.Instance.SetValume(true);
        }
        else
        {
            Constants.SetSound(1);
            btnSound.GetComponent<UnityEngine.UI.Image>().sprite = soundEnabledImage;
            Singleton<SoundsManager>.Instance.SetValume(false);
        }


    }
    /// <summary>
    /// Sets isPaused before calling PauseAllAnimations, which acts only while it is true; the
    /// timer, music and listed sounds are stopped and the pause menu shown.
    /// </summary>
    public void OnButtonPause()
    {
        isPaused = true;
        Singleton<CountDownTimer>.Instance.PauseTimer();
        Singleton<SoundsManager>.Instance.bgSound.Stop();
        this.PauseMenu.SetActive(isPaused);
        MsgCanvas.SetActive(isPaused);
        PauseAllAnimations();
        if (isPaused)
        {
            PauseAllSounds();
        }
    }
    /// <summary>
    /// Resets all objects before playing the game over sound, since ResetAllObjects stops every
    /// sound and would cut it off if it ran afterwards.
    /// </summary>
    public void OnGameOver()
    {
        MsgCanvas.SetActive(true);
        gameOverPanel.SetActive(true);
        Singleton<SoundsManager>.Instance.bgSound.Stop();
        if (Singleton<SoundsManager>.Instance.levelCompleteSound.isPlaying)
        {
            Singleton<SoundsManager>.Instance.levelCompleteSound.Stop();
        }
        ResetAllObjects();
        Singleton<SoundsManager>.Instance.PlayGameOversSound();
    }
    /// <summary>
    /// Clears isPaused before PlayAllAnimations, which needs it false, then restarts each sound
    /// whose was* flag PauseAllSounds set and clears the flag.
    /// </summary>
    public void OnButtonResume()
    {
        Singleton<CountDownTimer>.Instance.PlayTimer();
        Singleton<SoundsManager>.Instance.PlayBGSound();
        isPaused = false;
        PlayAllAnimations();
        this.PauseMenu.SetActive(isPaused);
        MsgCanvas.SetActive(isPaused);
        if (wasPlayingBabyHappy2 == true)
        {
            Singleton<SoundsManager>.instance.babyHappySound2.Play();
            wasPlayingBabyHappy2 = false;
        }
        if (wasPlayingWater3)
        {
            Singleton<SoundsManager>.instance.milkpouringSound2.Play();
            wasPlayingWater3 = false;
        }
        if (wasPoopPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayPoopSound();
            wasPoopPlaying = false;
        }
        if (wasFartPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayFartSound();
            wasFartPlaying = false;
        }
        if (wasCryingPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayBabyCrySound();
            wasCryingPlaying = false;
        }
        if (wasBabyHappyPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayBabyHappySound();
            wasBabyHappyPlaying = false;
        }
        if (wasFlushPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayToiletFlushSound();
            wasFlushPlaying = false;
        }
        if (wasMilkPouringPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayMilkPouringSound();
            wasMilkPouringPlaying = false;
        }
        if (wasWash2Playing)
        {
            Singleton<SoundsManager>.Instance.PlayWaterWashSound2();
            wasWash2Playing = false;
        }
        if (wasWash1Playing)
        {
            Singleton<SoundsManager>.Instance.PlayWaterWashSound1();
            wasWash1Playing = false;
        }
        if (wasOvenPlaying)
        {
            Singleton<SoundsManager>.Instance.PlayOvenSound();
            wasOvenPlaying = false;
        }
        if (wasCoffeePlaying)
        {
            Singleton<SoundsManager>.Instance.PlayCofeeMakingSound();
            wasCoffeePlaying = false;
        }
    }
    /// <summary>
    /// Closes the pause and game over panels, stops all sounds, restarts the music, clears the
    /// pause and shows the home menu; level objects are left as they are until the next InitLevel.
    /// </summary>
    public void onButtonExit()
    {
        this.PauseMenu.SetActive(false);
        MsgCanvas.SetActive(true);
        gameOverPanel.SetActive(false);
        Singleton<SoundsManager>.Instance.StopAllSounds();
        Singleton<SoundsManager>.Instance.PlayBGSound();
        if (isPaused == true) { isPaused = false; }
        HomeMenu.SetActive(true);
    }
    /// <summary>
    /// Marks the poop flushed, shows task message 2 and plays the flush sound.
    /// </summary>
    public void startFlushSound()
    {
        isPoopFlushed = true;
        currentTaskMsg.text = MsgArray.Instance.taskMsgList[Singleton<ReferenceManager>.Instance.currentLevel][2];
        Singleton<SoundsManager>.Instance.PlayToiletFlushSound();
    }

    /// <summary>
    /// Starts soaping only when not already soaped or soaping: it stops the washroom baby's
    /// clapping and happy sound, moves to pose 1, resets the bar and starts the bubbles.
    /// ShowSoapingProgress finishes it.
    /// </summary>
    public void StartSoapAnim()
    {
        if (handsAnim != null && hasSoaped == false && isSoaping == false)
        {
            babyAnimWashroom.SetBool("isClapping", false);
            Singleton<SoundsManager>.instance.babyHappySound2.Stop();
            ChangeHandPosAndRot(fpsPlayerAnimPositions[1], fpsMainCamAnimRotations[1], fpsWeaponCamAnimRotations[1]);
            PlaySoapAnimation(true);
            ShowProgressBar();
            isSoaping = true;
            soapyBubbles.Play();
        }
    }
    /// <summary>
    /// Starts the shampoo only when not already done or running. It turns on the fluid renderer and
    /// solver, aims the mouse look directly instead of disabling it, saves the transform, moves to
    /// pose 2 and restarts the bubbles from the start.
    /// </summary>
    public void StartShampooAnim()
    {
        if (handsAnim != null && hasShampooed == false && isUsingShampoo == false)
        {
            fpsCamera.transform.GetChild(0).GetComponent<ObiSimpleFluidRenderer>().enabled = true;
            ObiSolvers.SetActive(true);
            fpsCamera.GetComponent<SmoothMouseLook>().rotationY = -13.9727f;
            fpsCamera.GetComponent<SmoothMouseLook>().rotationX = -81.62271f;
            prevFpsPosition.LoadTrans(new Trans2(fpsPlayer.gameObject.transform));
            fpsPlayer.transform.position = new Vector3(fpsPlayerAnimPositions[2].x, fpsPlayerAnimPositions[2].y, fpsPlayerAnimPositions[2].z);
            PlayShampooAnimation(true);
            ShowProgressBar();
            soapyBubbles.Stop();
            soapyBubbles.Play();
            isUsingShampoo = true;
        }
    }
    /// <summary>
    /// Starts the shower only when not already done or running: it moves to pose 0, turns on and
    /// plays the shower water and resets the bar for ShowShoweringProgress.
    /// </summary>
    public void StartShowerAnim()
    {
        if (handsAnim != null && hasShowered == false && isShowering == false)
        {
            ChangeHandPosAndRot(fpsPlayerAnimPositions[0], fpsMainCamAnimRotations[0], fpsWeaponCamAnimRotations[0]);
            showerWater.SetActive(true);
            showerWater.GetComponent<ParticleSystem>().Play();
            PlayShowerAnimation(true);
            ShowProgressBar();
            isShowering = true;
        }
    }

    public void SetClothId(int cloth_id)
    {
        clothes_id = cloth_id;
    }

    /// <summary>
    /// Resets the bar, then starts roasting. If an oven instance reports its door open, it closes
    /// the door and starts roasting 0.5 seconds later through Invoke by name, so PlayOven must keep
    /// that name.
    /// </summary>
    public void StartOvenProgress()
    {
        ShowProgressBar();
        if (OpenOven.Instance != null)
        {
            if (OpenOven.Instance.isDoorOpen())
            {
                OpenOven.Instance.SetOven(false);
                Invoke("PlayOven", 0.5f);
            }
            else
            {
                PlayOven();
            }
        }
        else
        {
            PlayOven();
        }
    }
    /// <summary>
    /// Sets isChickenRoasting, which ShowChickenRoastingProgress advances each frame, and turns on
    /// the oven light, sound and rotation.
    /// </summary>
    private void PlayOven()
    {
        Singleton<SoundsManager>.Instance.PlayOvenSound();
        isChickenRoasting = true;
        spotLight.SetActive(true);
        if (OpenOven.Instance != null)
        {
            OpenOven.Instance.SetOvenRotation(true);
        }
    }
    /// <summary>
    /// Starts the coffee pour only until the coffee has been added to the cup: it moves to the cup
    /// pose, starts both steams and the pouring sound, and resets the bar for ShowCofeeProgress.
    /// </summary>
    public void StartPouringCoffeeAnim()
    {
        if (handsAnim != null && isCoffeeAddedToCup==false)
        {
            ChangePlayerPosition(new Vector3(-8.554585f, 1.343895f, -26.37416f), new Vector3(6.36f, 148.773f, 0), new Vector3(0, 0, 0));
            cupSteam.Play();
            handsAnim.SetBool("isShampoo", true);
            ShowProgressBar();
            isPouringCoffee = true;
            mugSteam.Play();
            Singleton<SoundsManager>.Instance.PlayMilkPouringSound();
        }
    }
    /// <summary>
    /// Resets the bar, plays the machine sound and sets isMakingCoffee for ShowMakingCofeeProgress.
    /// </summary>
    public void StartMakingCoffeeAnim()
    {
        ShowProgressBar();
        Singleton<SoundsManager>.Instance.PlayCofeeMakingSound();
        isMakingCoffee = true;
    }
    /// <summary>
    /// Only the upper bound is checked, so val must not be negative.
    /// </summary>
    public void ShowMapPoint(int val)
    {
        if (mapPoints.Length > val)
        {
            mapPoints[val].GetComponent<bl_MiniMapItem>().ShowItem();
        }
    }
    public void HideMapPoint(int val)
    {
        if (mapPoints.Length > val)
        {
            mapPoints[val].GetComponent<bl_MiniMapItem>().HideItem();
        }
    }
    /// <summary>
    /// Shows the mini map only from level 7 up, then moves the marker to mapPositions[val] when val
    /// is in range. The marker is shown either way, so an out-of-range val leaves it at its last
    /// position.
    /// </summary>
    public void SetMapPoint(int val)
    {
        if (currentLevel < 7)
        {
            miniMap.SetActive(false);
        }
        else
        {
            miniMap.SetActive(true);
        }
        if (mapPositions.Length > val)
        {
            mapObject.transform.localPosition = mapPositions[val];
        }

        mapObject.GetComponent<bl_MiniMapItem>().ShowItem();
    }
    /// <summary>
    /// Moves to the mixing pose, sets isMixing to val and sets isShaking for ShowShakeProgress.
    /// PlayCerilacAnim runs 1 second later through Invoke by name and opens the finished mix, which
    /// ShowShakeProgress closes again at the end.
    /// </summary>
    public void StartShakeAnim(bool val)
    {
        ShowProgressBar();
        ChangePlayerPosition(new Vector3(-9.879964f, 1.343894f, -26.19973f), new Vector3(10.196f, -85.997f, 0), new Vector3(0, 0, 0));
        handsAnim.SetBool("isMixing", val);
        Invoke("PlayCerilacAnim", 1f);

        isShaking = true;
    }
    /// <summary>
    /// Sets isPouringCerilac with the shampoo animation and resets the bar; StartMilkAnim and
    /// ShowMilkingProgress read the flag to treat the next pour as cerilac.
    /// </summary>
    public void StartCerilacAnim(bool val)
    {
        handsAnim.SetBool("isShampoo", true);
        ShowProgressBar();
        isPouringCerilac = true;
        Singleton<SoundsManager>.Instance.PlayMilkPouringSound();
    }
    /// <summary>
    /// Starts pouring into the plate only until that has been done once: it swaps the picking pose
    /// for the pouring pose, moves to the plate view and sets isPouringCerilacInPlate for
    /// ShowCerilacProgress.
    /// </summary>
    public void StartBowlCerilacAnim()
    {
        if (hasPouredCerilacInPlate == false)
        {
            handsAnim.SetBool("isBabyPicking", false);
            handsAnim.SetBool("isPouring", true);
            ChangePlayerPosition(new Vector3(-9.627181f, 1.343895f, -27.48703f), new Vector3(-5.09f, -80.496f, 0), new Vector3(0, 0, 0));
            ShowProgressBar();
            isPouringCerilacInPlate = true;
            Singleton<SoundsManager>.Instance.PlayMilkPouringSound();
        }

    }


    /// <summary>
    /// Shows cerilac on the spoon and starts the baby-chair eating animation if it is not already
    /// on.
    /// </summary>
    public void OnCerilacPickup()
    {
        cerlacMatSpoon.SetActive(true);

        if (babyChairAnim.GetBool("isSitEating") == false)
        {
            babyChairAnim.SetBool("isSitEating", true);
        }
    }
    /// <summary>
    /// Acts only when the held item is named "handSpoon", and restores the saved view first. Each
    /// spoonful adds 0.25 to powderLevel, shrinks the plate by 4 on every axis and clears isFeeding
    /// so PlayFeedingAnim can run again. The fourth spoonful reaches 1: the baby turns happy, the
    /// spoon goes back and the level completes. A call after that takes the else branch and
    /// completes again.
    /// </summary>
    public void OnCerilacFeed()
    {
        if (BabyItem != null && BabyItem.name == "handSpoon")
        {
            ResetMilkPouringAngle(prevFpsPosition);

            if (powderLevel < 1)
            {
                cerlacMatSpoon.SetActive(false);
                powderLevel += 0.25f;
                Singleton<ReferenceManager>.Instance.progressbar.value = powderLevel;
                int perc = powderLevel * 100 > 100 ? 100 : UnityEngine.Mathf.RoundToInt(powderLevel * 100);
                cerlacMatPlate.transform.localScale = new Vector3(cerlacMatPlate.transform.localScale.x - 4, cerlacMatPlate.transform.localScale.y - 4, cerlacMatPlate.transform.localScale.z - 4);
                Singleton<ReferenceManager>.Instance.progressText.text = perc + "%";
                isFeeding = false;
                if (powderLevel >= 1)
                {
                    babyChairAnim.SetBool("isSitEating", false);
                    babyChairAnim.SetBool("isSitHappy", true);
                    cerlacMatPlate.SetActive(false);
                    SetBabyHappyAnim(true);
                    hasFeeded = true;
                    spoonHand.SetActive(false);
                    spoon.SetActive(true);
                    Singleton<ReferenceManager>.Instance.HasBabyItem = false;
                    ShowCompleteDialog();
                }
            }
            else
            {
                SetBabyHappyAnim(true);
                hasFeeded = true;
                spoonHand.SetActive(false);
                spoon.SetActive(true);
                Singleton<ReferenceManager>.Instance.HasBabyItem = false;
                ShowCompleteDialog();
            }
        }
    }

    /// <summary>
    /// Activates the finished mix and flips its animator's isOpen bool, so each call opens it if
    /// closed and closes it if open.
    /// </summary>
    public void PlayCerilacAnim()
    {
        cerilacMatComplete.SetActive(true);
        if (cerilacMatComplete.GetComponent<Animator>().GetBool("isOpen") == false)
        {
            cerilacMatComplete.GetComponent<Animator>().SetBool("isOpen", true);
        }
        else
        {
            cerilacMatComplete.GetComponent<Animator>().SetBool("isOpen", false);
        }
    }

}
