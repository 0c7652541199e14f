/*
 * Awake copies the inspector arrays into static lists and seeds four shader slots with types 0 to
 * 3. UpdateMix maps myMixType to an index and caches the look, color and texture at that index.
 * Other scripts read these statics across scenes, and getTex refreshes them before returning the
 * texture. Each input array needs at least eight entries to cover index 7.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameData : MonoBehaviour {


	public Sprite[] input_mixerLooks;
	public Sprite[] input_mixTexture;
	public Color[] input_mixeColors;


	public enum MIXTYPE
	{
		RAINBOWCH,  // #0
		CHOCO,
		SUGER,
		CHIVE,
		GREENTEA,	// #4
		VANILLA,	//#5
		COCOA,		// #6
		ORIGI		// #7

	};


	public enum SHADERTYPE
	{
		RABBIT,  // #0 //RABBIT
		FIVESTAR,	//#1 // STAR
		TENSTAR, // STAR
		MOON, 	 //MOON
		CIRCLE,	 //  # 4 //CIRCLE
		FISH	 //#5  // FISH

	};


	
	// Mixers data
	public static List<Color> mixerXColors;
	public static List<Sprite> mixerTextures;
	public static int index;
	public static List<Sprite> mixerLooks = null;


	// Mix controller
	public static MIXTYPE myMixType;
	public static Color currentMixColor;
	public static Sprite currentMixerTexture;
	public static Sprite currentMixerLook;

	/// <summary>
	/// Each slot stores a SHADERTYPE value as an int; Play2Update overwrites slots with mold IDs,
	/// and OnKhay and DrawnFinalUpdate read them back.
	/// </summary>
	public static List< int > currentShaderTypes;  // using 4 type
	public static int currentSelectShaderType; // from 0 to 3


	
	void Awake () {
	
		mixerLooks = new List<Sprite> (input_mixerLooks);
		mixerXColors = new List<Color> (input_mixeColors);
		mixerTextures = new List<Sprite> ( input_mixTexture);

		currentShaderTypes = new List<int> ();

		currentShaderTypes.Add (0);
		currentShaderTypes.Add (1);
		currentShaderTypes.Add (2);
		currentShaderTypes.Add (3);


		UpdateMix ();

	}
	

	void Update () {
	
	}

	public static Texture2D getTex()
	{


		UpdateMix ();

		// Refreshes first so a changed myMixType is reflected in the returned texture.
		return currentMixerTexture.texture;
	}


	public static void UpdateMix()
	{
		// The index equals the enum's declared position, so COCOA maps to 6.
		switch (myMixType) {
				case MIXTYPE.RAINBOWCH:
						index 	= 0;
						break;
				
				case MIXTYPE.CHOCO:
						index = 1;
						break;
				case MIXTYPE.SUGER:
						index = 2;
						break;
				case MIXTYPE.CHIVE:
						index = 3;
						break;
				case MIXTYPE.GREENTEA:
						index = 4;
						break;

				case MIXTYPE.VANILLA:
						index = 5;
						break;
				case MIXTYPE.COCOA:
						index = 6;
						break;
				case MIXTYPE.ORIGI:
						index = 7;
						break;
				
				}
		
		currentMixerLook = mixerLooks [index];
		currentMixColor = mixerXColors [index];
		currentMixerTexture = mixerTextures [index];
		// Forces the cached color to be opaque, whatever alpha the inspector color had.
		currentMixColor.a = 1;
		
		
	}

}
