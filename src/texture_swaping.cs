using UnityEngine;

/// <summary>
/// Holds two textures and a material; no method here changes them.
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


	}
}
