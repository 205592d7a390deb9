/*
 * Shows a level's result by turning on the first numberOfStars star objects and setting Icky's
 * sprite. A click on next or retry then goes to the scene's JWSK_MainLayer, with retry true only
 * for the retry button.
 */
using UnityEngine;

/// <summary>
/// The level's result: its stars and Icky, with the next and retry buttons.
/// </summary>
public class JWSK_ResultScreen : MonoBehaviour
{
    public GameObject[] stars;
    public SpriteRenderer icky;
    public Collider2D nextButton;
    public Collider2D retryButton;

    public void InitialResultScreen(int numberOfStars, Sprite ickySprite)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            // With 5 stars and numberOfStars 3, stars 0 to 2 show and 3 to 4 hide; 0 or less hides
            // them all.
            stars[i].SetActive(i < numberOfStars);
        }
        icky.sprite = ickySprite;
    }

    private void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Next is tested first, so a point inside both colliders counts as next.
        if (nextButton.OverlapPoint(point))
        {
            LoadLevel(false);
        }
        else if (retryButton.OverlapPoint(point))
        {
            LoadLevel(true);
        }
    }

    private void LoadLevel(bool retry)
    {
        JWSK_MainLayer mainLayer = FindObjectOfType<JWSK_MainLayer>();
        mainLayer.CalculateResultAndSave();
        mainLayer.RetryButtonStatus(retry);
        mainLayer.InvokeLoadNewLevel();
    }
}
