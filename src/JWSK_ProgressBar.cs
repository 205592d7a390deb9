using System.Collections;
using UnityEngine;

/// <summary>
/// The wave's progress: the fill grows as monsters leave the wave's list.
/// </summary>
public class JWSK_ProgressBar : MonoBehaviour
{
    public Transform fill;

    private ArrayList monstersList;
    private int totalMonsters;

    public void IniitializeProgressBar(ArrayList monsters)
    {
        monstersList = monsters;
        totalMonsters = monsters.Count;
    }

    private void Update()
    {
        if (monstersList == null || totalMonsters == 0)
        {
            return;
        }
        fill.localScale = new Vector3((float)(totalMonsters - monstersList.Count) / totalMonsters, 1f, 1f);
    }
}
