/*
 * Gives a stone a random dull texture, chosen in Awake and applied in Start, and keeps its
 * "Stone_Crack" child hidden. setCrackOnStones later shows the crack with a random texture at 0.7
 * alpha, and the opacity methods tint the stone.
 */
using UnityEngine;

public class SSS_StoneController : MonoBehaviour {
	
	public string[] crackTexture;
	public string[] stoneTexturesDull;
	private string selectedTexture;
	private GameObject crack;
	
	void Awake () {
		crack = transform.FindChild("Stone_Crack").gameObject;
		if(crack.activeSelf)
		{
			crack.SetActive(false);
		}
		
		crackTexture = new string[] { "Stone-crack", "Stone-crack01" };
		stoneTexturesDull = new string[] { "Stone01", "Stone02", "Stone03", "Stone04", "Stone05", "Stone06" };
		// The integer Random.Range(0, 6) returns 0 to 5, covering all six names.
		selectedTexture = stoneTexturesDull[Random.Range(0, 6)];
	}
	
	void Start () {
		setTextureOnStones();
	}
	
	void setTextureOnStones()
	{
		renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SSS_Constants._stonesTexturePath + selectedTexture) as Texture;
	}
	
	/// <summary>
	/// Keeps the colour white and only changes alpha, so the texture is unchanged apart from its
	/// transparency.
	/// </summary>
	public void setTextureWithLowOpacity(float alpha)
	{
		renderer.material.color = new Color(1f, 1f, 1f, alpha);
	}
	
	public void setTextureWithHighOpacity()
	{
		renderer.material.color = new Color(1f, 1f, 1f, 1);
	}
	
	public void setCrackOnStones()
	{
		if(!crack.activeSelf)
		{
			crack.SetActive(true);
		}
		
		crack.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SSS_Constants._stonesTexturePath + crackTexture[Random.Range(0, 2)]) as Texture;
		Color crackTemp = crack.renderer.material.color;
		crackTemp.a = 0.7f;
		crack.renderer.material.color = crackTemp;
	}
}
