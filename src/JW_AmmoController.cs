using System.Collections;
using UnityEngine;

/// <summary>
/// One ammo of Sling King: the child drags it back in its sling and lets go, it flies the other
/// way, and hitting a monster of its value removes that monster and scores; a monster of another
/// value takes points off. After a shot the sling asks the layer for new ammo.
/// </summary>
public class JW_AmmoController : MonoBehaviour
{
    private const int HitScore = 10;
    private const int WrongHitPenalty = 5;
    // A pull shorter than this puts the ammo back; a longer one is cut to the longest pull.
    private const float MinimumPull = 0.5f;
    private const float MaximumPull = 3f;
    private const float LaunchSpeed = 8f;

    public string ammoValue;

    private Hashtable colorsDict;
    private JWSK_MainLayer mainLayer;
    private int launcherNumber;
    private Vector3 launcherPosition;
    private GameObject ickySling;
    private string oneLetterPerLauncher;
    private Vector3 restPosition;
    private Vector3 velocity;
    private bool isDragged;
    private bool isFlying;

    public void InitializeAmmoResources(Hashtable resourceObjects)
    {
        colorsDict = (Hashtable)resourceObjects["colors"];
    }

    public void InitializeAmmo(int launcherNumber, Vector3 launcherPos, Hashtable ammoInfo, GameObject ickySling, string oneLetterPerLauncher, Vector3 ammoPosition)
    {
        mainLayer = FindObjectOfType<JWSK_MainLayer>();
        this.launcherNumber = launcherNumber;
        launcherPosition = launcherPos;
        this.ickySling = ickySling;
        this.oneLetterPerLauncher = oneLetterPerLauncher;
        ammoValue = (string)ammoInfo["value"];
        GetComponent<SpriteRenderer>().color = JWSK_Constants.GetColor(colorsDict, ammoValue);

        // One ammo per sling sits in it; in the queue of "N" mode only slot 0 can be shot.
        if (oneLetterPerLauncher == "Y")
        {
            transform.position = launcherPos;
        }
        else
        {
            transform.position = ammoPosition;
        }
        GetComponent<Collider2D>().enabled = oneLetterPerLauncher == "Y" || ammoPosition == JWSK_AmmoPositions.AmmoPositionsN[0];
    }

    private void Update()
    {
        if (isFlying)
        {
            transform.position += velocity * Time.deltaTime;
            if (Mathf.Abs(transform.position.x) > JWSK_Constants.ScreenWidth * 0.5f + 1f || Mathf.Abs(transform.position.y) > JWSK_Constants.ScreenHieght * 0.5f + 1f)
            {
                EndFlight();
            }
            return;
        }
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        point.z = transform.position.z;
        if (Input.GetMouseButtonDown(0) && GetComponent<Collider2D>().enabled && GetComponent<Collider2D>().OverlapPoint(point))
        {
            isDragged = true;
            restPosition = transform.position;
        }
        if (!isDragged)
        {
            return;
        }
        Vector3 pull = point - restPosition;
        if (pull.magnitude > MaximumPull)
        {
            pull = pull.normalized * MaximumPull;
        }
        transform.position = restPosition + pull;
        if (Input.GetMouseButtonUp(0))
        {
            isDragged = false;
            if (pull.magnitude < MinimumPull)
            {
                transform.position = restPosition;
                return;
            }
            velocity = -pull * LaunchSpeed;
            isFlying = true;
            mainLayer.ReinitializeAmmunition(launcherNumber, launcherPosition, ickySling);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        JWSK_Monster monster = other.GetComponent<JWSK_Monster>();
        if (!isFlying || monster == null)
        {
            return;
        }
        if (monster.monsterValue == ammoValue)
        {
            mainLayer.MonstersRefArrayList.Remove(monster.gameObject);
            mainLayer.LevelScore += HitScore;
            mainLayer.CreateParticleEffectAtLocation(monster.transform.position);
            Destroy(monster.gameObject);
        }
        else
        {
            mainLayer.LevelScore -= WrongHitPenalty;
        }
        EndFlight();
    }

    /// <summary>
    /// The shot ammo leaves its wave's list, so the queue in "N" mode only moves live ammo.
    /// </summary>
    private void EndFlight()
    {
        isFlying = false;
        if (oneLetterPerLauncher == "Y")
        {
            mainLayer.AmmoList.Remove(gameObject);
        }
        else
        {
            mainLayer.MultipleAmmosList.Remove(gameObject);
        }
        Destroy(gameObject);
    }
}
