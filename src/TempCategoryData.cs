/*
 * Adds random progress to the stored results of nine fixed categories. Each entry's "attempted"
 * count grows by 10–12 and "solved" by 6–9 (Random.Range excludes its int maximum), and each
 * category's manager is saved after its whole table is updated.
 */
using System.Collections;
using UnityEngine;

public class TempCategoryData{

	public static void addDummyCategoryData(){
		int[] categoryIds = new int[]{169,178,179,180,51,21,32,131,13};

		for(int i =0;i<categoryIds.Length;i++){
			CoreDataManager coreData = new CoreDataManager(categoryIds[i]);
			Hashtable resultDict = coreData.getResultDict();
			
			foreach (string key in resultDict.Keys) {
				Hashtable tmp = (Hashtable)resultDict[key];
				
				int previousAttempt = AGGameState.GetAsInt (tmp ["attempted"]);
				int previousCorrect = AGGameState.GetAsInt (tmp ["solved"]);
				tmp["attempted"] = previousAttempt+Random.Range(10,13);
				tmp["solved"] = previousCorrect + Random.Range(6,10);
			}
			coreData.setResultDict (resultDict);
			coreData.saveManager();
		}
	}

}
