using UnityEngine;

/// <summary>
/// Holds two textures and a material; text1 swaps the material's texture between the two.
/// </summary>
public class texture_swaping : MonoBehaviour {

	public Texture texture1, texture2;
	public Material txt1;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void text1()
	{
		if (txt1.GetTexture("_MainTex") == texture1)
		{
			txt1.SetTexture("_MainTex", texture2);
		}
		else
		{
			txt1.SetTexture("_MainTex", texture1);
		}
	}
}
