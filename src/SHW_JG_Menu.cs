/*
 * Shows the jigsaw level-select menu as icons on a horizontally scrolling layer and passes taps to
 * parentManager to start a level. parentManager, currentLevelPlayed and ISCategoryComplete must be
 * set before CreateMenuWithShapes runs, because the lock state of each icon is decided there.
 * Start creates two paging dots. OnEnable shows them again, a successful tap hides them, and the
 * scroll-end handler swaps which one is marked active. Update finds a star-count object once and
 * hides it, and the tap handler shows it again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;

public class SHW_JG_Menu : MonoBehaviour
{
    public SHW_JG_GameManager parentManager { get; set; }
    
    public int currentLevelPlayed { get; set; }
    
    public bool ISCategoryComplete { get; set; }
 

    /// <summary>
    /// Holds the icon names in level order; an icon's index in this list is the level number it
    /// starts.
    /// </summary>
    private ArrayList _shapesArray;
    GameObject _ChildImage;
    /// <summary>
    /// The tap handler is removed only if the star-count object was found, which is the same object
    /// the tap handler later reactivates.
    /// </summary>
    private void OnDisable()
    {
        if (_ChildImage)
            scrollLayer.OnICCScrollDidTapOnGameObject -= new ICC_ScrollLayer.ICCScrollDidTapOnGameObjectEventHandler(OnScrollTap);

    }
    // Use this for initialization
    void Start()
    {
        loadPagingIndicators();
    }

    void OnEnable()
    {
        if (pagingIndicator1!=null && pagingIndicator2!=null)
        {
            pagingIndicator1.SetActive(true);
            pagingIndicator2.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {
        // The search by clone name repeats every frame until a match is found; after that, the
        // object is hidden once.
        if (_ChildImage == null)
        {
            _ChildImage = GameObject.Find("StarCountChildImage(Clone)");
            _ChildImage.SetActive(false);
        }
    }


   

    ICC_ScrollLayer scrollLayer;
    GameObject pagingIndicator1;
    GameObject pagingIndicator2;




    /// <summary>
    /// The shapesArray argument is not read. The icons always come from the five names Icons_01 to
    /// Icons_05.
    /// </summary>
    public void CreateMenuWithShapes(ArrayList shapesArray)
    {
        int levelPlayed = currentLevelPlayed;
        Debug.Log("level: " + currentLevelPlayed);
       
        _shapesArray = new ArrayList();
        for (int i = 1; i <= 5; i++)
        {
            string n = "Icons_0" + i.ToString();
            _shapesArray.Add(n);
        }

        Vector2 firstRow = new Vector2(180, 620);
        Vector2 secondRow = new Vector2(180, 440);
        Vector2 thirdtRow = new Vector2(180, 260);
        // Positions are in Cocos2D coordinates and are converted with Cocos2dToUnity when placed.
        // Neighbouring columns are 210 units apart, so a row's x values are 180, 390, 600 and 810.
        const float HORIZONTAL_OFFSET =30 *7;
        const int ITEMS_PER_COLUM = 12;


        // This is ceiling division: with 5 icons and 12 per page, (5 + 11) / 12 gives 1 page.
        int totalPages = (_shapesArray.Count + ITEMS_PER_COLUM - 1) / ITEMS_PER_COLUM;

        List<ICC_Page> pages = new List<ICC_Page>();

        bool completedCat = ISCategoryComplete;

        for (int sceneNo = 0; sceneNo < totalPages; sceneNo++)
        {
            int initialOffset = sceneNo * ITEMS_PER_COLUM;
            // This is the exclusive end index for the page's icons. Together with the check
            // against the list count, it stops the last page when the icons run out.
            int totalNumberInCurrentPage = (sceneNo + 1) * ITEMS_PER_COLUM;
            int horizontalIteratingPos = 0;




            int rowSelected = 0;

            Vector3 firstRowcenterPos = firstRow;
            ICC_Page page1 = ICC_Page.CreatePage();
            page1.width = 1280;
            page1.height = 800;

            while (initialOffset < _shapesArray.Count && initialOffset < totalNumberInCurrentPage)
            {
                string name = _shapesArray[initialOffset] as string;

                GameObject item_eg = null;

                Texture2D OneTexture = LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/Menu/Menu_Icons/" + name) as Texture2D;
                item_eg = Cocos2DExtensions.CreateSpriteWithTexture2D(item_eg, name, OneTexture, true, true);
                
                                


                Cocos2DExtensions.SetShader(item_eg, "Unlit/UnlitAlphaWithFade");
                Cocos2DExtensions.SetOpacity(item_eg, 1f);
                item_eg.transform.parent=page1.transform;

                // The first icon of a row sits at the row start. After four icons the column
                // resets and the row moves down: icons 0 to 3 go at y 620, and icon 4 goes at
                // (180, 440).
                if (horizontalIteratingPos == 0)
                {

                    item_eg.transform.localPosition = Cocos2DExtensions.Cocos2dToUnity(firstRowcenterPos);
                }
                else
                {
                    item_eg.transform.localPosition = Cocos2DExtensions.Cocos2dToUnity(firstRowcenterPos + new Vector3(horizontalIteratingPos * HORIZONTAL_OFFSET, 0, 0));
                } 
                
                // An icon whose index is past the last level played is dimmed to 0.3 unless the
                // whole category is complete. For example, with currentLevelPlayed 2, icons 0 to 2
                // stay opaque and icons 3 and 4 are dimmed. OnScrollTap rejects any icon whose
                // material alpha is below 1.
                if (initialOffset > levelPlayed && !completedCat)
                {
                    Cocos2DExtensions.SetOpacity(item_eg, 0.3f);
                }
                horizontalIteratingPos++;
                if (horizontalIteratingPos > 3)
                {
                    rowSelected++;
                    horizontalIteratingPos = 0;
                    if (rowSelected == 1)
                    {
                        firstRowcenterPos=secondRow;
                    }
                    else if(rowSelected==2)
                    {
                        firstRowcenterPos=thirdtRow;
                    }
                    
                }
                initialOffset++;

            }

            pages.Add(page1);
        }

       
      
        scrollLayer = ICC_ScrollLayer.CreateScrollLayer("MenuScroll", pages.ToArray(), 1280, 800, Vector3.zero, ICC_ScrollLayer.ICCScrollType.kICCScrollTypeHorizontal, 0);
        scrollLayer.transform.parent = transform;
        scrollLayer.transform.localPosition = new Vector3(0,0,-1);
        scrollLayer.OnICCScrollDidTapOnGameObject += new ICC_ScrollLayer.ICCScrollDidTapOnGameObjectEventHandler(OnScrollTap);
        scrollLayer.OnICCScrollDidEnd += new ICC_ScrollLayer.ICCScrollDidEndEventHandler(ICC_ScrollLayer_OnICCScrollDidEnd);
        // The menu opens on the second page when the played level is past the first 12 icons and
        // the category is not complete.
        if (!ISCategoryComplete && levelPlayed > ITEMS_PER_COLUM)
        {
            scrollLayer.GotoNextPage();
        }
        
    }

    public void OnScrollTap(ICC_ScrollLayer tempScrollLayer, GameObject tempObject)
    {

        // Only fully opaque icons start a level, the one the icon stands for.
        if (tempObject==null || (tempObject != null && tempObject.renderer.material.color.a<1))
        {
            return;
        }
        if (pagingIndicator1!=null && pagingIndicator2!=null)
        {
            pagingIndicator1.SetActive(false);
            pagingIndicator2.SetActive(false);

        }
        // The level number passed on is the tapped icon's position in _shapesArray; for example,
        // "Icons_03" starts level 2.
        parentManager.LoadLevelWithNumber(_shapesArray.IndexOf(tempObject.name));
        _ChildImage.SetActive(true);
    }




   


    /// <summary>
    /// Creates two dots from the same prefab at x -12 and 12, with the first one showing its
    /// "Active" child. OnEnable and OnScrollTap rely on both dots existing.
    /// </summary>
    public void loadPagingIndicators() {

        pagingIndicator1 = Instantiate(Resources.Load("HomeScreenNew/PagingIndicators/PagingIndicator")) as GameObject;
        pagingIndicator2 = Instantiate(Resources.Load("HomeScreenNew/PagingIndicators/PagingIndicator")) as GameObject;
        pagingIndicator1.transform.position = new Vector3(-12,-220F,-500);
        pagingIndicator2.transform.position = new Vector3(12, -220F, -500);

        pagingIndicator1.transform.FindChild("Active").gameObject.SetActive(true);
        pagingIndicator1.transform.FindChild("InActive").gameObject.SetActive(false);

        pagingIndicator2.transform.FindChild("Active").gameObject.SetActive(false);
        pagingIndicator2.transform.FindChild("InActive").gameObject.SetActive(true);
    }

    /// <summary>
    /// Only pages 1 and 2 change the dots; ending a scroll on any other page leaves them as they
    /// were.
    /// </summary>
    void ICC_ScrollLayer_OnICCScrollDidEnd(ICC_ScrollLayer tempScrollLayer, Vector2 OnLocation, ICC_Page onPage)
    {
        if (onPage.pageNo == 1)
        {
            pagingIndicator1.transform.FindChild("Active").gameObject.SetActive(true);
            pagingIndicator1.transform.FindChild("InActive").gameObject.SetActive(false);

            pagingIndicator2.transform.FindChild("Active").gameObject.SetActive(false);
            pagingIndicator2.transform.FindChild("InActive").gameObject.SetActive(true);
        }
        else if (onPage.pageNo == 2)
        {
            pagingIndicator1.transform.FindChild("Active").gameObject.SetActive(false);
            pagingIndicator1.transform.FindChild("InActive").gameObject.SetActive(true);

            pagingIndicator2.transform.FindChild("Active").gameObject.SetActive(true);
            pagingIndicator2.transform.FindChild("InActive").gameObject.SetActive(false);
        }
    }

}
