using System.Collections;
using UnityEngine;

/// <summary>
/// A monster (or plane) of a wave: it walks in from the right of the screen and stands still in its
/// row; ammo of the same value removes it.
/// </summary>
public class JWSK_Monster : MonoBehaviour
{
    /// <summary>
    /// How many monsters of the wave have walked in and stand on the screen.
    /// </summary>
    public static int MonstersInTheScreen;

    public float speed = 9f;
    // MonsterPlacement starts the monsters 18 units right of where they stand.
    public float walkDistance = 18f;

    public string monsterValue;

    private float standX;
    private bool standing;

    public void InitializeMonster(Hashtable monster, Hashtable colors)
    {
        monsterValue = (string)monster["value"];
        GetComponent<SpriteRenderer>().color = JWSK_Constants.GetColor(colors, monsterValue);
    }

    private void Start()
    {
        standX = transform.position.x - walkDistance;
    }

    private void Update()
    {
        if (standing)
        {
            return;
        }
        Vector3 position = transform.position;
        position.x = Mathf.MoveTowards(position.x, standX, speed * Time.deltaTime);
        transform.position = position;
        if (position.x == standX)
        {
            standing = true;
            MonstersInTheScreen++;
        }
    }
}
