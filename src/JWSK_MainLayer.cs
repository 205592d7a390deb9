/*
 * Runs a level of a sling-shooting game as a chain of waves, each built from data read through the
 * shared JWSK_DataManager. Start loads the level, and initializeLevelWave spawns the wave's
 * monsters, its slings with their ammo, and a progress bar. FixedUpdate watches the monster list.
 * When it empties, FixedUpdate destroys the wave's objects and then builds the next wave or scores
 * the level. Ammo owned by a sling is refilled through ReinitializeAmmunition after a one-second
 * delay. The result screen calls back into CalculateResultAndSave, RetryButtonStatus and
 * InvokeLoadNewLevel, and LoadNewLevel restarts the same wave cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JWSK_MainLayer : MonoBehaviour
{
    public bool isReleased;

    /// <summary>
    /// Game objects of the current wave's monsters; FixedUpdate ends the wave once this list
    /// empties after monstersCreated is set.
    /// </summary>
    public ArrayList MonstersRefArrayList;
    /// <summary>
    /// Ammo objects used when oneLetterPerLauncher is not "N"; nulled by destroyAmmo and recreated
    /// by initializeAllLists.
    /// </summary>
    public ArrayList AmmoList;
    /// <summary>
    /// Ammo queue for "N" mode: up to five objects sitting at AmmoPositionsN slots 0 to 4, shifted
    /// forward on each refill.
    /// </summary>
    public ArrayList MultipleAmmosList;
    /// <summary>
    /// Compared against the star thresholds in levelCheck and reset to zero by LoadNewLevel.
    /// </summary>
    public int LevelScore;
    private bool monstersCreated;
    private bool createNewWave;
    private bool isLevelComplete;
    private bool LevelPass;
    /// <summary>
    /// Once true, new ammo in "N" mode goes to the last queue slot instead of the slot passed in;
    /// cleared at each new wave.
    /// </summary>
    private bool regenerateAmmo;
    private bool playVOOnWrongHit;
    private bool retryButtonPressed;

    public Animator IntroAnimation;

    public Sprite[] spriteSheet;

    private ArrayList IckySlingArrayList;
    private ArrayList ProgressBarGameObjectList;
    private ArrayList LaunchersList;

    private JWSK_DataManager DataInstance;

    /// <summary>
    /// Remaining-wave counter: starts at the length of waveIdsList and drops by one as each wave is
    /// built.
    /// </summary>
    private int ammoNextInSequence;
    private int numberOfWaves;
    /// <summary>
    /// Sum of PerfectScore over the waves built so far in this level.
    /// </summary>
    private int levelPerfectScore;

    public Sprite[] spriteSheetPlanes;

    public string waveIDName;

    private GameObject resultScreen;

    private void Start()
    {
        // NextLevel must run before getWaveNumber, which reads waveIdsList.
        DataInstance = JWSK_DataManager.GetSharedInstance();

        DataInstance.NextLevel();

        getWaveNumber();

        // Both branches start the first wave at once; the pref is then set to 1 afterwards.
        if (PlayerPrefs.GetInt("AnimateIntro") == 0)
        {
            initializeLevelWave();
        }
        else
        {
            initializeLevelWave();
        }


        PlayerPrefs.SetInt("AnimateIntro", 1);
    }

    private void FixedUpdate()
    {
        // A wave is over only when it has been spawned (monstersCreated) and no monsters are left.
        // levelCheck clears monstersCreated, so this block stops firing after the level ends.
        if (monstersCreated && MonstersRefArrayList.Count <= 0)
        {
            //Destory previous wave created
            if (DataInstance.oneLetterPerLauncher == "N")
            {
                DestroyMultipleAmmos();
            }
            else
            {
                destroyAmmo();
            }
            destroyIckySling();
            destroyProgressBar();

            createNewWave = true;

            // Waves remain: build the next one in the same step, after the old objects have been
            // destroyed.
            if (numberOfWaves > 0)
            {
                // A stop by name does not reach the refill coroutine, which was started from its
                // IEnumerator; ReinitializeAmmo itself gives up for a sling of a finished wave.
                StopCoroutine("ReinitializeAmmo");
                initializeLevelWave();
            }
            else if (isLevelComplete)
            {
                StopCoroutine("ReinitializeAmmo");
                levelCheck();
            }
        }
    }


    #region Create Level


    private void getWaveNumber()
    {
        numberOfWaves = DataInstance.waveIdsList.Length;
    }

    /// <summary>
    /// Play level introduction video.
    /// </summary>
    private void playIntroVideo()
    { }

    /// <summary>
    /// Play level introduction animation.
    /// </summary>
    private void playIntroAnimation()
    {
        Debug.Log("JWSK_SlingKing/Prefabs/");
        // Loads the intro prefab and starts it; after 7 seconds ickySkipping runs by name through
        // Invoke.
        GameObject IntroAnimation = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_IntroPrefab")) as GameObject;

        JWSK_IntroAnimation IntroInstance = IntroAnimation.GetComponent<JWSK_IntroAnimation>();
        IntroInstance.InitializeIntroAnimation();
        Invoke("ickySkipping", 7f);
    }

    private void ickySkipping()
    {
        // Spawns the skipping figure at the first launcher's height; 5 seconds later the first
        // wave starts, so the intro chain takes 12 seconds in all.
        GameObject ickySkip = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_IckySkippingPrefab")) as GameObject;

        JWSK_IckySkipping IckySkippingInstance = ickySkip.GetComponent<JWSK_IckySkipping>();
        IckySkippingInstance.initializeIckySkipping(JWSK_LauncherPositions.LauncherPositionsY[0]);
        Invoke("initializeLevelWave", 5f);
    }

    /// <summary>
    /// Initialize single wave in level.
    /// </summary>
    private void initializeLevelWave()
    {
        // This test holds only before the first decrement below, so the voice-over is tied to the
        // first wave of a level.
        if (numberOfWaves == DataInstance.waveIdsList.Length)//This was added to fix the problem I found when the wave number was 1, voice over was not playing. Reason is that the prefs were not being updated...hence this if
        {
            PlayVoiceOver();
        }
        // Resets the shared static monster count before the new wave spawns its monsters.
        JWSK_Monster.MonstersInTheScreen = 0;

        createNewWave = false;
        monstersCreated = false;

        regenerateAmmo = false;

        initializeAllLists();

        Hashtable colorsDict = (Hashtable)DataInstance.resourceObjects["colors"];

        // Waves are read from the front of waveIdsList. With 3 waves, successive calls use index
        // 3-3=0, then 3-2=1, then 3-1=2.
        int Lenght = DataInstance.waveIdsList.Length;
        waveIDName = DataInstance.waveIdsList[Lenght - numberOfWaves];
        Hashtable WaveIdData = (Hashtable)DataInstance.RequiredWaves[DataInstance.waveIdsList[Lenght - numberOfWaves]];

        // Loads the wave's data into the manager; monstersList, noOfLaunchers and PerfectScore are
        // read from it below.
        DataInstance.SetWaveIDData(WaveIdData);

        // After the decrement, zero means this is the last wave, and FixedUpdate will score the
        // level when it clears.
        numberOfWaves--;
        if (numberOfWaves == 0)
        {
            isLevelComplete = true;
        }

        // Monsters are created before the launchers because initializeAmmo returns early while
        // MonstersRefArrayList is empty.
        initializeMonsters(DataInstance.monstersList, colorsDict);

        initializeLauncher(DataInstance.noOfLaunchers);

        // The progress bar is given the filled monster list, so it must come after
        // initializeMonsters.
        progressBar();

        levelPerfectScore = levelPerfectScore + DataInstance.PerfectScore;

    }

    /// <summary>
    /// Create empty lists for the wave.
    /// </summary>
    private void initializeAllLists()
    {
        // Every list gets a fresh instance per wave; the destroy methods set some of them to null
        // at the end of a wave.
        MonstersRefArrayList = new ArrayList();
        MonstersRefArrayList.RemoveRange(0, MonstersRefArrayList.Count);
        MultipleAmmosList = new ArrayList();
        MultipleAmmosList.RemoveRange(0, MultipleAmmosList.Count);
        ProgressBarGameObjectList = new ArrayList();
        ProgressBarGameObjectList.RemoveRange(0, ProgressBarGameObjectList.Count);
        IckySlingArrayList = new ArrayList();
        IckySlingArrayList.RemoveRange(0, IckySlingArrayList.Count);
        AmmoList = new ArrayList();
        AmmoList.RemoveRange(0, AmmoList.Count);
    }

    /// <summary>
    /// Initialize all monsters per wave.
    /// </summary>
    /// <param name="monstersList"></param>
    /// <param name="colorsDict"></param>
    private void initializeMonsters(string[] monstersList, Hashtable colorsDict)
    {
        for (int i = 0; i < monstersList.Length; i++)
        {
            // Each entry has the form id x count: "M1x3" yields the id "M1" and 3 copies.
            string[] currentMonster = monstersList[i].Split('x');

            Hashtable currentMonsterDictionary = (Hashtable)DataInstance.monsterObjects[currentMonster[0]];
            // shieldId chooses the prefab: 0 gives a plain monster, 1 metal, 2 turtle, and any
            // other value football.
            int shieldIndex = int.Parse((string)currentMonsterDictionary["shieldId"]);
            string monsterCategory = (string)currentMonsterDictionary["category"];

            GameObject monsters;
            for (int l = 0; l < int.Parse(currentMonster[1]); l++)
            {
                if (shieldIndex == 0)
                {
                    // Plain monsters in the "Alphabets" category share one prefab; other
                    // categories use the prefab named by their resourceId.
                    if (monsterCategory == "Alphabets")
                    {
                        monsters = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/WhiteMonsterPrefab")) as GameObject;
                    }
                    else
                    {
                        string monsterResourceId = (string)currentMonsterDictionary["resourceId"];
                        string prefabStr = monsterResourceId + "Prefab";
                        // The integer overload of Random.Range excludes its upper bound, so this
                        // yields 1 or 2.
                        int monsterNum = UnityEngine.Random.Range(1, 3);
                        // Airplane builds pick one of the two plane prefabs at random, and the
                        // trucks build always uses the first.
                        if (AGGameSeparate.GameBuildIndex == AGGameBuildIndex.k_Sling_King_Colors_Trucks)
                        {
                            monsterNum = 1;
                            prefabStr = "JWSK_Plane" + monsterNum;
                        }
                        else if (AGGameSeparate.GameBuildIndex == AGGameBuildIndex.k_Sling_King_Colors_I_Airplane || AGGameSeparate.GameBuildIndex == AGGameBuildIndex.k_Sling_King_Colors_II_Airplane)
                        {
                            prefabStr = "JWSK_Plane" + monsterNum;
                        }

                        monsters = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/" + prefabStr)) as GameObject;
                    }
                }
                else if (shieldIndex == 1)
                {
                    monsters = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/MetalMonsterPrefab")) as GameObject;
                }
                else if (shieldIndex == 2)
                {
                    monsters = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/TurtleMonsterPrefab")) as GameObject;
                }
                else
                {
                    monsters = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/FootballMonsterPrefab")) as GameObject;
                }


                JWSK_Monster monsterInstance = monsters.GetComponent<JWSK_Monster>();

                // Each copy is configured from the same monster entry and the level's color table.
                monsterInstance.InitializeMonster(currentMonsterDictionary, colorsDict);
                MonstersRefArrayList.Add(monsters);
                monsters = null;
            }
        }
        // Shuffling happens before positions are assigned, so the spawn order on screen varies
        // from play to play.
        MonstersRefArrayList = JWSK_Constants.ShuffleArrayList(MonstersRefArrayList);

        // The positions list holds one height per row. MonsterPlacement reads these heights as
        // floats.
        ArrayList monsterPositions = JWSK_MonstersPositions.SetMonstersPositions(MonstersRefArrayList, DataInstance.noOfMonsterRows);

        MonsterPlacement(monsterPositions);

        monstersCreated = true;
    }

    /// <summary>
    /// Change Monster Position
    /// </summary>
    /// <param name="yPositionList"></param>
    private void MonsterPlacement(ArrayList yPositionList)
    {
        // Places monsters right of x=18 with widening gaps. x runs 18, 19.5, 22.5, 27, 33 because
        // each step adds 1.5*(k+1).
        int i = 0;
        int k = 0;
        float x = 18f;
        float spacing = 1.5f;
        float z = -3f;
        foreach (GameObject monsters in MonstersRefArrayList)
        {
            monsters.transform.position = new Vector3(x, (float)yPositionList[i], z);
            // Each monster gets a z one lower than the one before it: -3, -4, -5 and so on.
            z--;
            x = x + spacing * (k + 1);
            k++;
            // Rows are reused in turn: with 3 heights the indexes go 0,1,2,0,1,2.
            if (i >= yPositionList.Count - 1)
            {
                i = 0;
            }
            else
            {
                i++;
            }
        }
    }

    /// <summary>
    /// 1. Initialize Ammunition based on sequence.
    /// 2. Create Icky Slings.
    /// </summary>
    /// <param name="noOfLauchersPerWave"></param>
    private void initializeLauncher(int noOfLauchersPerWave)
    {
        if (IckySlingArrayList == null)
        {
            IckySlingArrayList = new ArrayList();
        }
        // In "Y" mode each launcher gets its own sling and one ammo at its own height. In any
        // other mode a single sling is fed from five queue slots.
        if (DataInstance.oneLetterPerLauncher == "Y")
        {
            for (int i = 0; i < noOfLauchersPerWave; i++)
            {
                GameObject ickySling = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_IckySlingPrefab")) as GameObject;
                JWSK_Sling IckySlingInstance = ickySling.GetComponent<JWSK_Sling>();

                IckySlingInstance.InitializeIckySling(JWSK_LauncherPositions.LauncherPositionsY[i]);
                // Vector3.zero is passed as the ammo position in this mode.
                initializeAmmo(i, JWSK_LauncherPositions.LauncherPositionsY[i], ickySling, Vector3.zero);
                IckySlingArrayList.Add(ickySling);
            }
        }
        else
        {
            GameObject ickySling = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_IckySlingPrefab")) as GameObject;
            JWSK_Sling IckySlingInstance = ickySling.GetComponent<JWSK_Sling>();

            IckySlingInstance.InitializeIckySling(JWSK_LauncherPositions.LauncherPositionsN[0]);

            // Fills queue slots 0 to 4 with one ammo each; initializeAmmo wraps the index around
            // the ammo sequence.
            for (int i = 0; i < 5; i++)
            {
                initializeAmmo(i, JWSK_LauncherPositions.LauncherPositionsN[0], ickySling, JWSK_AmmoPositions.AmmoPositionsN[i]);
            }
            IckySlingArrayList.Add(ickySling);

            JWSK_Constants.DisplayArraylist(IckySlingArrayList);
        }
    }

    /// <summary>
    /// Initialize ammunition.
    /// </summary>
    /// <param name="launcherNumber"></param>
    /// <param name="launcherPos"></param>
    /// <param name="ickySling"></param>
    /// <param name="ammoPosition"></param>
    private void initializeAmmo(int launcherNumber, Vector3 launcherPos, GameObject ickySling, Vector3 ammoPosition)
    {
        // No ammo is made once the wave's monsters are gone, so a late refill spawns nothing.
        if (MonstersRefArrayList.Count <= 0)
        {
            Debug.Log("All Monsters destroyed");
            return;
        }
        ammoNextInSequence = launcherNumber;

        Hashtable ammoInfo;

        if (DataInstance.oneLetterPerLauncher == "Y")
        {
            // In "Y" mode the launcher index picks the sequence entry directly, so the sequence
            // needs at least noOfLaunchers entries.
            ammoInfo = (Hashtable)DataInstance.ammoObjects[DataInstance.ammoSequenceList[ammoNextInSequence].ToString()];
        }
        else
        {
            // In queue mode the index wraps: with a sequence of length 3, slot 4 uses entry 1.
            launcherNumber = launcherNumber % DataInstance.ammoSequenceList.Length;
            Debug.Log("DataInstance.ammoSequenceList.Length = " + DataInstance.ammoSequenceList.Length);
            Debug.Log("launcherNumber = " + launcherNumber);
            ammoInfo = (Hashtable)DataInstance.ammoObjects[DataInstance.ammoSequenceList[launcherNumber].ToString()];
        }

        // The ammo entry's "catagoryType" chooses the prefab; any value other than Alphabets or
        // Colors gives the shape prefab.
        string catagory = (string)ammoInfo["catagoryType"];

        GameObject ammunition = null;

        if (catagory == "Alphabets")
        {
            ammunition = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JW_AlphabetAmmo")) as GameObject;
        }
        else if (catagory == "Colors")
        {
            ammunition = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JW_ColorAmmo")) as GameObject;
        }
        else
        {
            ammunition = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JW_ShapeAmmo")) as GameObject;
        }

        JW_AmmoController AmmoInstance = ammunition.GetComponent<JW_AmmoController>();

        // Unity adds "(Clone)" to instantiated names, and these checks rely on that suffix. New
        // ammo starts with its collider off. ReinitializeAmmo turns it back on when the ammo moves
        // into queue slot 0.
        if (AmmoInstance.gameObject.name == "JW_AlphabetAmmo(Clone)" || AmmoInstance.gameObject.name == "JW_ShapeAmmo(Clone)")
        {
            AmmoInstance.GetComponent<PolygonCollider2D>().enabled = false;
        }
        if (AmmoInstance.gameObject.name == "JW_ColorAmmo(Clone)")
        {
            AmmoInstance.GetComponent<CircleCollider2D>().enabled = false;
        }
        AmmoInstance.InitializeAmmoResources(DataInstance.resourceObjects);

        // The first fill places ammo at the slot passed in. After a refill in queue mode it always
        // goes to slot 4, the back of the queue.
        if (!regenerateAmmo)
        {
            AmmoInstance.InitializeAmmo(launcherNumber, launcherPos, ammoInfo, ickySling, DataInstance.oneLetterPerLauncher, ammoPosition);
        }
        else
        {
            if (DataInstance.oneLetterPerLauncher == "N")
            {
                AmmoInstance.InitializeAmmo(launcherNumber, launcherPos, ammoInfo, ickySling, DataInstance.oneLetterPerLauncher, JWSK_AmmoPositions.AmmoPositionsN[4]);
            }
            else
            {
                AmmoInstance.InitializeAmmo(launcherNumber, launcherPos, ammoInfo, ickySling, DataInstance.oneLetterPerLauncher, ammoPosition);
            }
        }

        // The list an ammo joins decides which destroy method removes it at the end of the wave.
        if (DataInstance.oneLetterPerLauncher == "N")
        {
            MultipleAmmosList.Add(ammunition);
        }
        else
        {
            AmmoList.Add(ammunition);
        }
    }

    /// <summary>
    /// Re-initialize ammunition calling method from JW_AmmoController.cs
    /// </summary>
    /// <param name="launcherNumber"></param>
    /// <param name="launcherPos"></param>
    /// <param name="ickySlingObj"></param>
    public void ReinitializeAmmunition(int launcherNumber, Vector3 launcherPos, GameObject ickySlingObj)
    {
        // Starts a refill only for a sling of the current wave. Requests naming any other object
        // are ignored.
        foreach (GameObject ickySling in IckySlingArrayList)
        {
            if (ickySling == ickySlingObj)
            {
                StartCoroutine(ReinitializeAmmo(launcherNumber, launcherPos, ickySlingObj));
                break;
            }
        }
    }

    /// <summary>
    /// Call to initializeAmmo method to reinitialize ammo at the end of sequence.
    /// </summary>
    /// <param name="launcherNumber"></param>
    /// <param name="launcherPos"></param>
    /// <param name="ickySlingObj"></param>
    /// <returns></returns>
    IEnumerator ReinitializeAmmo(int launcherNumber, Vector3 launcherPos, GameObject ickySlingObj)
    {
        // The one-second delay gives the fired ammo time to leave. Stopping by name does not reach
        // a coroutine started from its IEnumerator, so a refill for a sling of a finished wave
        // ends here.
        yield return new WaitForSeconds(1f);
        // Checked after the wait because the wave may have ended and its slings been destroyed
        // during that second.
        if (IckySlingArrayList == null || !IckySlingArrayList.Contains(ickySlingObj)) yield break;
        if (DataInstance.oneLetterPerLauncher == "Y")
        {
            initializeAmmo(launcherNumber, launcherPos, ickySlingObj, Vector3.zero);
        }
        else
        {
            // Moves each queued ammo one slot forward: 1 to 0, 2 to 1, 3 to 2 and 4 to 3. Ammo at
            // slot 0 is left where it is. Unity's Vector3 equality tolerates tiny float
            // differences, which keeps these matches reliable.
            foreach (GameObject ammunition in MultipleAmmosList)
            {
                if (ammunition.transform.position == JWSK_AmmoPositions.AmmoPositionsN[1])
                {
                    ammunition.transform.position = JWSK_AmmoPositions.AmmoPositionsN[0];
                    // Only the ammo reaching the front slot gets its collider turned back on.
                    if (ammunition.gameObject.name == "JW_AlphabetAmmo(Clone)" || ammunition.gameObject.name == "JW_ShapeAmmo(Clone)")
                    {
                        ammunition.GetComponent<PolygonCollider2D>().enabled = true;
                    }
                    if (ammunition.gameObject.name == "JW_ColorAmmo(Clone)")
                    {
                        ammunition.GetComponent<CircleCollider2D>().enabled = true;
                    }
                }
                else if (ammunition.transform.position == JWSK_AmmoPositions.AmmoPositionsN[2])
                {
                    ammunition.transform.position = JWSK_AmmoPositions.AmmoPositionsN[1];
                }
                else if (ammunition.transform.position == JWSK_AmmoPositions.AmmoPositionsN[3])
                {
                    ammunition.transform.position = JWSK_AmmoPositions.AmmoPositionsN[2];
                }
                else if (ammunition.transform.position == JWSK_AmmoPositions.AmmoPositionsN[4])
                {
                    ammunition.transform.position = JWSK_AmmoPositions.AmmoPositionsN[3];
                }
            }
            // Setting the flag before the call places the new ammo in slot 4, behind the ones just
            // moved.
            regenerateAmmo = true;
            initializeAmmo(launcherNumber, launcherPos, ickySlingObj, Vector3.zero);
        }
    }

    IEnumerator DestroyParticle(float delay, GameObject obj)
    {
        yield return new WaitForSeconds(delay);
        Destroy(obj);
    }

    /// <summary>
    /// Animate Particle when object collides with monsters
    /// </summary>
    /// <param name="location"></param>
    public void CreateParticleEffectAtLocation(Vector3 location)
    {
        // Spawns a particle at the given point and removes it after one second through a coroutine
        // on this object.
        GameObject particleInstance = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_Particle")) as GameObject;
        particleInstance.transform.position = location;
        StartCoroutine(DestroyParticle(1f, particleInstance));
    }

    private GameObject GetPlaneForColor(Sprite[] planes, string color)
    {
        GameObject plane = new GameObject("plane");
        SpriteRenderer spriteRenderer = plane.AddComponent<SpriteRenderer>();
        // Returns a new object showing the second sprite of the given array.
        spriteRenderer.sprite = planes[1];
        return plane;
    }
    #endregion

    #region Progress Bar
    /// <summary>
    /// Instantiate Progress bar.
    /// </summary>
    private void progressBar()
    {
        GameObject progressBarInstance = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_ProgressBarPrefab")) as GameObject;

        // Placed at 40% of screen width to the right and 42.5% of screen height down, with z at
        // -5.
        progressBarInstance.transform.position = new Vector3(JWSK_Constants.ScreenWidth * 0.4f, -JWSK_Constants.ScreenHieght * 0.425f, -5f);

        JWSK_ProgressBar ProgressBarInstance = progressBarInstance.GetComponent<JWSK_ProgressBar>();

        ProgressBarInstance.IniitializeProgressBar(MonstersRefArrayList);

        ProgressBarGameObjectList.Add(progressBarInstance);
    }

    /// <summary>
    /// При завершении текущего уровня!!!
    /// </summary>
    private void levelCheck()
    {
        // Clearing these flags keeps FixedUpdate from scoring the level again while the result
        // screen is shown.
        isLevelComplete = false;

        createNewWave = false;
        monstersCreated = false;

        regenerateAmmo = false;

        int starsToShow = 0;

        // Stars come from the first range the score falls in; any score not caught earlier gets 5.
        // With thresholds 100/200/300/400, a score of 250 gives 3 stars.
        if (LevelScore < DataInstance.TwoStarThreshold)
        {
            starsToShow = 1;
        }
        else if (LevelScore >= DataInstance.TwoStarThreshold && LevelScore < DataInstance.ThreeStarThreshold)
        {
            starsToShow = 2;
        }
        else if (LevelScore >= DataInstance.ThreeStarThreshold && LevelScore < DataInstance.FourStarThreshold)
        {
            starsToShow = 3;
        }
        else if (LevelScore >= DataInstance.FourStarThreshold && LevelScore < DataInstance.FiveStarThreshold)
        {
            starsToShow = 4;
        }
        else
        {
            starsToShow = 5;
        }
        ienumerateDisplayResult(starsToShow);

        // Three or more stars advance currentLevel at once, before the result screen appears one
        // second later.
        if (starsToShow >= 3)
        {
            DataInstance.currentLevel++;
        }
    }
    #endregion

    #region Results
    /// <summary>
    /// Save Result
    /// </summary>
    /// <param name="numberOfStars"></param>
    private void ienumerateDisplayResult(int numberOfStars)
    {
        StartCoroutine(displayResult(numberOfStars));
    }

    IEnumerator displayResult(int numberOfStars)
    {
        Debug.Log("Number Of Stars = " + numberOfStars);
        yield return new WaitForSeconds(1f);

        resultScreen = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Prefabs/JWSK_ResultScreenPrefab")) as GameObject;
        Sprite spIcky;
        // The sprite choice shares the 3-star cutoff used for advancing the level.
        if (numberOfStars <= 2)
        {
            spIcky = spriteSheet[1];
        }
        else
        {
            spIcky = spriteSheet[0];
        }
        JWSK_ResultScreen resultScreenInst = resultScreen.GetComponent<JWSK_ResultScreen>();

        resultScreenInst.InitialResultScreen(numberOfStars, spIcky);
    }

    public void CalculateResultAndSave()
    {
        // Hands result saving to the data manager; this object keeps no saved state.
        DataInstance.CalculateResultAndSave();
    }

    public void InvokeLoadNewLevel()
    {
        LoadNewLevel();
    }

    public void RetryButtonStatus(bool retryButtonStatus)
    {
        Debug.Log("RetryButtonStatus Method Called");
        // The flag decides in LoadNewLevel whether the same level is replayed; LoadNewLevel clears
        // it again.
        retryButtonPressed = retryButtonStatus;

    }
    #endregion
    private void LoadNewLevel()
    {
        // A normal continue changes the game mode on the manager. A retry only sets isRetry before
        // the next level is loaded.
        if (!retryButtonPressed)
        {
            DataInstance.ChangeGameMode();
        }
        else
        {
            DataInstance.isRetry = true;
        }
        // Score totals and monstersCreated are reset before the new wave is built, so FixedUpdate
        // does not act on stale state.
        LevelScore = 0;
        levelPerfectScore = 0;
        monstersCreated = false;
        Destroy(resultScreen);
        // The wave table is cleared before NextLevel, and getWaveNumber reads the new wave list
        // only after NextLevel has run.
        DataInstance.RequiredWaves.Clear();
        DataInstance.NextLevel();
        getWaveNumber();
        initializeLevelWave();
        if (retryButtonPressed)
        {
            retryButtonPressed = false;
        }
    }
    private void PlayVoiceOver()
    {
    }
    /// <summary>
    /// Destroy Multiple ammunition.
    /// </summary>
    private void DestroyMultipleAmmos()
    {
        Debug.Log("Multiple Ammos = " + MultipleAmmosList.Count);
        // Removes the head until the list is empty. Unity's Destroy takes effect at the end of the
        // frame, so the objects go away together.
        while (MultipleAmmosList.Count > 0)
        {
            GameObject ammunition = MultipleAmmosList[0] as GameObject;
            MultipleAmmosList.Remove(ammunition);
            Destroy(ammunition);
        }
        // The list is set to null here; initializeAllLists creates it again for the next wave.
        MultipleAmmosList = null;
    }

    /// <summary>
    /// Destory Ammunition.
    /// </summary>
    private void destroyAmmo()
    {
        Debug.Log("destoryAmmo Called");
        while (AmmoList.Count > 0)
        {
            GameObject ammunition = AmmoList[0] as GameObject;
            AmmoList.Remove(ammunition);
            Destroy(ammunition);
        }
        AmmoList = null;
    }

    /// <summary>
    /// Destory Icky Slings.
    /// </summary>
    private void destroyIckySling()
    {
        Debug.Log("destroyIckySling Method Called");
        // After this the list is null, so a pending refill for an old sling stops at its own
        // check.
        while (IckySlingArrayList.Count > 0)
        {
            GameObject sling = IckySlingArrayList[0] as GameObject;
            IckySlingArrayList.RemoveAt(0);
            Destroy(sling);
            sling = null;
        }
        IckySlingArrayList = null;
    }

    /// <summary>
    /// Destroy Progress Bar.
    /// </summary>
    private void destroyProgressBar()
    {
        // Unlike the other destroy methods this keeps the emptied list, and the next wave replaces
        // it with a new one.
        while (ProgressBarGameObjectList.Count > 0)
        {
            GameObject progressBar = ProgressBarGameObjectList[0] as GameObject;
            ProgressBarGameObjectList.RemoveAt(0);
            Destroy(progressBar);
        }
    }
}
