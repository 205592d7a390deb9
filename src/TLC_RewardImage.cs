using UnityEngine;
using System.Collections;

/// <summary>The picture shown after a traced question: the reward word's image on this object.</summary>
public class TLC_RewardImage : MonoBehaviour
{
	public void setObject(string word)
	{
		renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._REWARD_IMAGES + word) as Texture2D;
	}
}
