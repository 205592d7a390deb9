/*
 * Builds one jigsaw level in the Unity scene from a level number. LoadLevelNumberWithData picks
 * the grid layout and sets the shared fields matrixSelName, totalPiecesCount, shapesPos and
 * shapesScale, which CreateWireFrame and CreateShapes then read, so it has to run before either of
 * them. The board sprites go under the scene object named "WireFrame", and one inactive sprite per
 * piece goes under "TextureShapes". Other code reads the pieces and scales through the two
 * getters, reveals the finished picture with showTheFinalResultImage and empties both roots with
 * ClearAllDataOfCurrentLevel. Scene roots are looked up by name with GameObject.Find on every
 * call.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Timers;

namespace AssemblyCSharp
{
    public class SHW_JG_LevelHandler
    {
        #region PRIVATE_VARIABLES

        private SHW_JG_Parser _parser;
        /// <summary>
        /// Filled from the parser's "shapes" table in the constructor, so a parser must be supplied
        /// when the handler is created.
        /// </summary>
        private Hashtable _shapesFrameName;
        
        private int _currentLevelNumber = 0;



        #endregion  //PRIVATE_VARIABLES
        
        #region CONSTANTS
    
        private const string TODO_VOICE_1 = "JigSaw/Sounds/VoiceOver/tangram_intro_1";
        private const string TODO_VOICE_2 = "JigSaw/Sounds/VoiceOver/tangram_todo_1";
        private const string TODO_VOICE_3 = "JigSaw/Sounds/VoiceOver/tangram_todo_2";
        private const string TODO_VOICE_1_AN = "JigSaw/Sounds/VoiceOver/tangram_intro_1_an";
        private const string TODO_VOICE_2_AN = "JigSaw/Sounds/VoiceOver/tangram_todo_1_an";
        private const string TODO_VOICE_3_AN = "JigSaw/Sounds/VoiceOver/tangram_todo_2_an";
        private const int SHADOW_INDEX = 0;
        private const int SHAPE_INDEX = 1;
        private const int DOTTED_FRAME_INDEX = 2;
        private const int SHAPE_TEXT_INDEX = 3;

    
        #endregion //CONSTANTS

        private string CurrentLevel_SpriteSheet;
        
        private ArrayList currentShapesGameObject;
        private Vector3 wireFramePosition = new Vector3(512f, 509f, 0);
        private ArrayList shapesPos = new ArrayList();
        private ArrayList shapesScale = new ArrayList();
        /// <summary>
        /// matrixName and matrixTotalPieces are parallel arrays indexed by level number: level 0
        /// gives "2x2" with 4 pieces and level 3 gives "3x3" with 9. Any level number outside 0 to
        /// 3 makes LoadLevelNumberWithData throw IndexOutOfRangeException before anything is
        /// created.
        /// </summary>
        private string[] matrixName = { "2x2", "2x3", "2x4", "3x3" };
        private int[] matrixTotalPieces = { 4, 6, 8, 9 };
        private string matrixSelName;
        private int totalPiecesCount;
        public SHW_JG_LevelHandler(SHW_JG_Parser parser)
        {
            _parser = parser;
            _shapesFrameName = _parser.GetShapeFrameNames();
        }

        public string currentShapeName { get; set; }
        /// <summary>
        /// Rebuilds the per-piece position and scale lists for the grid named in matrixSelName. The
        /// lists are replaced rather than cleared, so a list handed out earlier through
        /// GetCurrentUsedShapesListScale keeps the previous level's values. For a name matching
        /// none of the four branches, both lists stay empty.
        /// </summary>
        void setDefinedPositionsForJigsawFrames()
        {
            shapesPos = new ArrayList();
            shapesScale = new ArrayList();


            // Entry i in each list places and sizes piece i+1. The counts per branch (4, 6, 8, 9)
            // equal matrixTotalPieces, and CreateShapes relies on that when it indexes both lists
            // up to totalPiecesCount.
            if (matrixSelName == "2x2")
            {
                // The z of -100 on these positions is replaced with 100 in CreateShapes, so only x
                // and y take effect.
                shapesPos.Add(new Vector3(-267f, 138.5f, -100f));
                shapesPos.Add(new Vector3(66f, 138.5f, -100f));
                shapesPos.Add(new Vector3(-318f, -88.5f, -100f));
                shapesPos.Add(new Vector3(14.3f, -90f, -100f));
                shapesScale.Add(new Vector3(.95f, 1.085f, 1f));
                shapesScale.Add(new Vector3(1.5f, 1.095f, 1f));
                shapesScale.Add(new Vector3(1.5f, .725f, 1f));
                shapesScale.Add(new Vector3(.95f, .7258f, 1f));
            }
            else if (matrixSelName == "2x3")
            {
                shapesPos.Add(new Vector3(-381.49f, 138.95f, -100f));
                shapesPos.Add(new Vector3(-161.70f, 138.95f, -100f));
                shapesPos.Add(new Vector3(93.98f, 138.95f, -100f));
                shapesScale.Add(new Vector3(.988f, 1.1f, 1.0f));
                shapesScale.Add(new Vector3(1.275f, 1.1f, 1.0f));
                shapesScale.Add(new Vector3(1.28f, 1.1f, 1.0f));
    
                // These three positions and scales are the second row of the 2x3 grid, added after
                // the first row's three so the piece order stays row by row.
                shapesPos.Add(new Vector3(-345f, -104.5f, -100f));
                shapesPos.Add(new Vector3(-90.25f, -104.5f, -100f));
                shapesPos.Add(new Vector3(130.50f, -104.5f, -100f));
                shapesScale.Add(new Vector3(1.275f, 1.35f, 1.0f));
                shapesScale.Add(new Vector3(1.28f, 1.35f, 1.0f));
                shapesScale.Add(new Vector3(1.0f, 1.35f, 1.0f));

            }
            else if (matrixSelName == "2x4")
            {

                shapesPos.Add(new Vector3(-377.00f, 138.40f, -100f));
                shapesPos.Add(new Vector3(-184.8848f, 138.40f, -100 - 0));
                shapesPos.Add(new Vector3(5.8260f, 138.40f, -100 - 0));
                shapesPos.Add(new Vector3(162.36f, 104.39f, -100 - 0));
                const float UP_SHAPE_SCALE_X = 1.506f;
                const float UP_SHAPE_SCALE_Y = 1.343f;

                const float DOWN_SHAPE_SCALE_X = 1.501f;


                shapesScale.Add(new Vector3(1.035f, 1.080f, 1f));
                shapesScale.Add(new Vector3(1.018886f, 1.08f, 1f));
                shapesScale.Add(new Vector3(1.026f, 1.068f, 1f));
                shapesScale.Add(new Vector3(1.515f, 1.3478f, 1f));


                // These are pieces 5 to 8 of the 2x4 grid. Their scales are added below, after the
                // four upper scales, to keep each list in piece order.
                shapesPos.Add(new Vector3(-412.13f, -104.05f, -100 - 0));
                shapesPos.Add(new Vector3(-221.20f, -105.1f, -100 - 0));
                shapesPos.Add(new Vector3(-30.37f, -139.8f, -100 - 0));
                shapesPos.Add(new Vector3(127.265f, -139.8f, -100 - 0));

                shapesScale.Add(new Vector3(UP_SHAPE_SCALE_X, UP_SHAPE_SCALE_Y, 1f));
                shapesScale.Add(new Vector3(1.295f, 1.346f, 1f));
                shapesScale.Add(new Vector3(DOWN_SHAPE_SCALE_X, 1.071f, 1f));
                shapesScale.Add(new Vector3(1.0375f, 1.0850f, 1f));
            }
            else if (matrixSelName == "3x3")
            {
                shapesPos.Add(new Vector3(-380.34f, 162.654f, -100 - 0));
                shapesPos.Add(new Vector3(-125.24f, 184.887f, -100 - 0));
                shapesPos.Add(new Vector3(130.605f, 184.307f, -100 - 0));
                shapesPos.Add(new Vector3(-380.95f, -22.953f, -100 - 0));
                shapesPos.Add(new Vector3(-101.16f, 22.8421f, -100 - 0));
                shapesPos.Add(new Vector3(130.647f, 21.9132f, -100 - 0));
                shapesPos.Add(new Vector3(-357.18f, -184.91f, -100 - 0));
                shapesPos.Add(new Vector3(-100.73f, -162.61f, -100 - 0));
                shapesPos.Add(new Vector3(130.683f, -162.58f, -100 - 0));
                shapesScale.Add(new Vector3(.98405f, 0.9f, 1f));
                shapesScale.Add(new Vector3(1.36455f, 0.70688f, 1f));
                shapesScale.Add(new Vector3(.99625f, 0.71567f, 1f));

                shapesScale.Add(new Vector3(.9875f, 0.88713f, 1f));
                shapesScale.Add(new Vector3(1.17499f, 0.89431f, 1f));
                shapesScale.Add(new Vector3(.9904f, 0.89025f, 1f));

                shapesScale.Add(new Vector3(1.17342f, 0.71106f, 1f));
                shapesScale.Add(new Vector3(1.17734f, 0.88814f, 1f));
                shapesScale.Add(new Vector3(.99213f, 0.8886f, 1f));

            }
        }
        /// <summary>
        /// Sets up the level's layout and builds its board and pieces in that order. Only the level
        /// number steers the layout. For example, level 1 selects "2x3", which gives six pieces
        /// named "1" to "6", six positions and six scales.
        /// </summary>
        public void LoadLevelNumberWithData(int LevelNumber, Hashtable levelData)
        {
            ArrayList backgrounds = null;
            ArrayList shapesList = new ArrayList() { };

            matrixSelName = matrixName[LevelNumber];
            totalPiecesCount = matrixTotalPieces[LevelNumber];

            // Piece names run from "1" to the piece count. Each name is used both as the
            // GameObject name and as the suffix of the piece texture path.
            for (int i = 1; i <= totalPiecesCount; i++)
            {
                string n = i.ToString();
                shapesList.Add(n);
            }

            // This must come before CreateShapes, which casts entries of shapesPos and shapesScale
            // by index.
            setDefinedPositionsForJigsawFrames();

            currentShapeName = "Jig saw";

            CreateWireFrame(backgrounds);
            CreateShapes(shapesList, shapesPos, shapesScale);

        }
        
        
        #region SHOW_RESULT_IMAGE
        /// <summary>
        /// Ends the level visually: it hides the dotted reference, removes every piece and raises
        /// the result picture from the 0.2 alpha set in CreateWireFrame to fully opaque. It always
        /// returns true.
        /// </summary>
        public bool showTheFinalResultImage()
        {
            GameObject WireFrame = GameObject.Find("WireFrame");
            // FindChild depends on the sprite names that CreateWireFrame gave to its sprites.
            GameObject theResultObject = WireFrame.transform.FindChild("Jigsaw_Result").gameObject;
            GameObject dottedObject = WireFrame.transform.FindChild("Jigsaw_Dotted").gameObject;
            if (dottedObject != null)
                dottedObject.SetActive(false);

            GameObject TextureShapes = GameObject.Find("TextureShapes");
            // Object.Destroy only takes effect at the end of the frame, so destroying children
            // while enumerating the transform does not disturb the loop.
            foreach (Transform child in TextureShapes.transform)
            {
                if (child.gameObject != null)
                {
                    UnityEngine.Object.Destroy(child.gameObject);
                }
            }
            Color oldCol = theResultObject.renderer.material.color;
            oldCol.a = 1.0f;
            theResultObject.renderer.material.color = oldCol;
            return true;
        }
        #endregion

        #region BOUNCE
        /// <summary>
        /// Builds three sprites under "WireFrame": the cover ("Jigsaw_shape"), the reference
        /// picture for the current grid ("Jigsaw_Dotted") and the completed picture
        /// ("Jigsaw_Result"). These names are what showTheFinalResultImage searches for. The images
        /// argument is not read.
        /// </summary>
        private void CreateWireFrame(ArrayList images)
        {
            Debug.Log("create wireframe");
            GameObject WireFrame = GameObject.Find("WireFrame");
            WireFrame.transform.localPosition = new Vector3(0f, 0f, 10f);


            GameObject image = null;
            GameObject imageTwo=null;
            GameObject imageThree = null;


            Texture2D backImage = LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/Jigsaw_Assets/Cover") as Texture2D;
            // For matrixSelName "2x3", the two paths become
            // "JigSaw/Jigsaw_Assets/References/Ref_2x3" and
            // "JigSaw/Jigsaw_Assets/2x3/2x3_puzzlecomplete".
            Texture2D orgImage = LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/Jigsaw_Assets/References/" + "Ref_" + matrixSelName) as Texture2D;
            Texture2D finalimage = LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/Jigsaw_Assets/" + matrixSelName + "/" + matrixSelName + "_puzzlecomplete") as Texture2D;
            
           
            image = Cocos2DExtensions.CreateSpriteWithTexture2D(image, "Jigsaw_shape", backImage, true, true);
            imageTwo = Cocos2DExtensions.CreateSpriteWithTexture2D(imageTwo, "Jigsaw_Dotted", orgImage, true, true);
            imageThree = Cocos2DExtensions.CreateSpriteWithTexture2D(imageTwo, "Jigsaw_Result", finalimage, true, true);


            image.transform.parent = WireFrame.transform;
            imageTwo.transform.parent = WireFrame.transform;
            imageThree.transform.parent = WireFrame.transform;
            
            
            
            // The result picture starts almost transparent and stays that way until
            // showTheFinalResultImage raises its alpha to 1.
            Color oldCol = imageThree.renderer.material.color;
            oldCol.a = 0.2f;
            imageThree.renderer.material.color = oldCol;

            Vector3 pos;
            
            // One vector is reused for all three sprites. They share x = -125 and y = 0 and differ
            // only in z: -25 for the cover, 150 for the dotted picture and 200 for the result.
            pos = Vector3.zero;
            pos.x = -125;
            pos.y = 0;
            pos.z = -25;
            
            image.transform.localPosition = pos;
            
            image.transform.localScale = new Vector3(0.78f, 1.085f, 1f);

              Cocos2DExtensions.SetShader(image, "Unlit/Transparent");

            pos.z = 150;
            
            
            Cocos2DExtensions.SetShader(imageTwo, "Unlit/Transparent");
            imageTwo.transform.localScale = new Vector3(1.5f, 1.085f, 1f);
            imageTwo.transform.localPosition = pos;
            pos.z = 200;
          
            Cocos2DExtensions.SetShader(imageThree, "Unlit/UnlitAlphaWithFade");
            imageThree.transform.localScale = new Vector3(1.5f, 1.085f, 1f);
            imageThree.transform.localPosition = pos;

            // Plays the animation attached to the WireFrame object once the three sprites are in
            // place.
            WireFrame.animation.Play();


        }


        /// <summary>
        /// The signature matches System.Timers' ElapsedEventHandler, so this can be subscribed to a
        /// Timer's Elapsed event. Like playBounceSound, it plays the AudioSource on "WireFrame".
        /// </summary>
        public void playBounce(object source, ElapsedEventArgs e)
        {
            GameObject WireFrame = GameObject.Find("WireFrame");
            WireFrame.audio.Play();
        }

        public void playBounceSound()
        {
            GameObject WireFrame = GameObject.Find("WireFrame");
            WireFrame.audio.Play();
        }
        #endregion
        /// <summary>
        /// Creates one sprite per piece and records them in currentShapesGameObject in piece order.
        /// Index i in that list therefore lines up with index i in shapesScale.
        /// </summary>
        private void CreateShapes(ArrayList shapes, ArrayList shapesPos, ArrayList shapesScale)
        {
            
           
            currentShapesGameObject = new ArrayList();
            GameObject TextureShapes = GameObject.Find("TextureShapes");
            currentShapesGameObject = new ArrayList();
            for (int i = 0; i < totalPiecesCount; i++)
            {
                string n = shapes[i].ToString();
                Vector3 newpos = (Vector3)shapesPos[i];
                Vector3 newScale = (Vector3)shapesScale[i];
            
                GameObject image = null;

                // The piece texture path combines the grid and piece names; for example, piece "3"
                // of "2x2" loads "JigSaw/Jigsaw_Assets/2x2/2x2_3".
                Texture2D onePiece = LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/Jigsaw_Assets/" + matrixSelName + "/" + matrixSelName + "_" + shapes[i].ToString()) as Texture2D;
               
                image = Cocos2DExtensions.CreateSpriteWithTexture2D(image, shapes[i].ToString(), onePiece, true, true);

                
                // The position is set in world space with z forced to 100 before the sprite is
                // parented. The scale is applied after parenting, so it acts as a local scale
                // under "TextureShapes".
                newpos.z = 100;
                image.transform.position = newpos;
                
                image.transform.parent = TextureShapes.transform;
            
                
                Cocos2DExtensions.SetShader(image, "Unlit/UnlitAlphaWithFade");
                image.transform.localScale = newScale;

                BoxCollider ob = image.gameObject.GetComponent<BoxCollider>();
                // The touch box for the large 2x2 pieces is 500 by 500; every other grid uses 256
                // by 256 (32 * 8).
                if (matrixSelName == "2x2")
                {
                    ob.size = new Vector3(500, 500, 0);
                }
                else
                {
                    ob.size = new Vector3(32 * 8, 32 * 8, 0);
                }
                currentShapesGameObject.Add(image);
                // Every piece starts inactive, and nothing in this class activates it.
                image.SetActive(false);
            }
        }
        public ArrayList GetCurrentUsedShapesList()
        {
            return currentShapesGameObject;
        }

        /// <summary>
        /// Returns the list object itself, not a copy. It is replaced on the next level load.
        /// </summary>
        public ArrayList GetCurrentUsedShapesListScale()
        {
            return shapesScale;
        }  
       

        /// <summary>
        /// Destroys every child under both roots, including the three board sprites and any
        /// remaining pieces. The destruction happens at the end of the frame.
        /// </summary>
        public  void ClearAllDataOfCurrentLevel()
        {
            GameObject WireFrame = GameObject.Find("WireFrame");
            foreach (Transform child in WireFrame.transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            GameObject TextureShapes = GameObject.Find("TextureShapes");
            foreach (Transform child in TextureShapes.transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }

        public AudioClip[] getClipList()
        {
            return null;
        }

        /// <summary>
        /// Returns true only when the whole string is a single vowel letter, in either case. For
        /// example, "A" gives true and "ae" gives false. A null argument throws
        /// NullReferenceException at ToLower.
        /// </summary>
        public bool isvowel(string str) {
            str = str.ToLower ();
            if (str == "a" || str == "e" || str == "i" || str == "o" || str == "u") {
                return true;
            }
            return false;
        }

 
     
    }
}
