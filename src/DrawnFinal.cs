/*
 * Turns a sprite into a canvas the player paints on while holding the left mouse button. Awake, or
 * setCoverText, fills a texture with white at alpha 0.002, copies it into eraseTex, and shows
 * eraseTex as the sprite at the default 100 pixels per world unit. Each frame the button is held,
 * Update maps the cursor to a pixel (to), paints every pixel near the segment from the previous
 * pixel (from), and then makes to the next from. The mode chooses whether the stroke paints a
 * colour, paints a random colour, reveals coverTex, draws a yellow rim, or stamps the shared muc
 * texture. When the button is released, inReset is set, so the next press starts a new stroke
 * instead of joining the last one.
 */
using UnityEngine;

public class DrawnFinal : MonoBehaviour {

	public enum MODE{TEXT, ADDTEXT, CO, BIGCO, DEL, SEVEL, YELLOWBOUND};
	public MODE mode;

	/// <summary>
	/// Static, so every canvas stamps the same texture in ADDTEXT mode; while it is null, ADDTEXT
	/// does nothing.
	/// </summary>
	public static Texture2D muc;

	private Vector3 adjust;

	private SpriteRenderer render;
	
	public int R = 30;
	
	private Texture2D eraseTex;
	private Texture2D currentTex;

	public Texture2D coverTex;



	public Color myColor;

	
	private bool isClear;
	private bool isFill;



	public GameObject checkthing;

	private Vector3 from;
	private Vector3 to;

	private bool inReset = true;

	public bool notAwake = false;

	void Awake () {

		if(notAwake == true) {
			return;
		}
		
		myColor.a = 1;

		
		render = gameObject.GetComponent<SpriteRenderer>();
		
		// Without a sprite, coverTex must be set, because the else branch reads
		// render.sprite.texture. With a sprite, that sprite's own texture is overwritten, which
		// requires it to be readable.
		if(render.sprite == null && coverTex != null) {

			currentTex = new Texture2D(coverTex.width, coverTex.height);
			
			for(int x = 0; x < coverTex.width; x++) {

				for(int y = 0; y < coverTex.height; y++) {
					
					currentTex.SetPixel(x,y,new Color (1,1,1, 0.002f));
					
				}

			}
			
			currentTex.Apply();
		}
		
		else {
			currentTex = render.sprite.texture;
			for(int x = 0; x < currentTex.width; x++) {
				
				for(int y = 0; y < currentTex.height; y++) {
					
					currentTex.SetPixel(x,y,new Color (1,1,1, 0.002f));
					
				}
				
			}
			
			currentTex.Apply();
		}
		
		if(eraseTex == null) {
			eraseTex = new Texture2D(currentTex.width, currentTex.height);
			
			
		}
		
		eraseTex.SetPixels(currentTex.GetPixels());
		
		eraseTex.Apply();
		
		// The sprite is rebuilt on eraseTex at the default 100 pixels per unit, and the "* 100"
		// pixel mapping in Update depends on that value.
		render.sprite = Sprite.Create(eraseTex,new Rect(0, 0, currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));

		Debug.Log ("DrawnFinal awake");
	}

	// Use this for initialization
	void Start () {

	}


	public void setAdjust (Vector3 v) {
		adjust = v;
	}

	public void setCoverText (Texture2D cover) {

		Debug.Log ("start set Text");

		Debug.Log (cover.name);

		coverTex = cover;

		myColor.a = 1;
		
		
		render = gameObject.GetComponent<SpriteRenderer>();
		
		if(render.sprite == null && coverTex != null) {
			
			currentTex = new Texture2D(coverTex.width, coverTex.height);
			
			for(int x = 0; x < coverTex.width; x++) {
				
				for(int y = 0; y < coverTex.height; y++) {
					
					currentTex.SetPixel(x,y,new Color (1,1,1, 0.002f));
					
				}
				
			}
			
			currentTex.Apply();
		}
		
		else {
			currentTex = render.sprite.texture;
			for(int x = 0; x < currentTex.width; x++) {
				
				for(int y = 0; y < currentTex.height; y++) {
					
					currentTex.SetPixel(x,y,new Color (1,1,1, 0.002f));
					
				}
				
			}
			
			currentTex.Apply();
		}
		
		if(eraseTex == null) {
			eraseTex = new Texture2D(currentTex.width, currentTex.height);
			
			
		}

		eraseTex.SetPixels(currentTex.GetPixels());
		
		
		eraseTex.Apply();
		render.sprite = Sprite.Create(eraseTex,new Rect(0, 0, currentTex.width, currentTex.height), new Vector2(0.5f, 0.5f));

		Debug.Log ("end set Text");

	}

	/// <summary>
	/// Sets the stroke start to the cursor's pixel using the same mapping as Update, but without
	/// adjust.
	/// </summary>
	public void setCanClear (bool bo) {

		Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		temp -= transform.position;
		
		
		int x = (int)(temp.x * 100) + eraseTex.width / 2;
		int y = (int)(temp.y * 100) + eraseTex.height / 2;

		x = x - R/2;
		y = y - R/2;

		from.x = x;
		from.y = y;

	}

	public void setCanFill (bool bo) {

		Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		temp -= transform.position;

		int x = (int)(temp.x * 100) + eraseTex.width / 2;
		int y = (int)(temp.y * 100) + eraseTex.height / 2;
		
		x = x - R/2;
		y = y - R/2;
		
		from.x = x;
		from.y = y;

	}

	public void setFrom (Vector3 v) {

		from = v;

	}
	
	// Update is called once per frame
	void Update () {

		if(checkthing != null && checkthing.activeSelf == false) {

			return;
		}



		// ADDTEXT needs a stamp texture; without one the frame is skipped before any input is
		// read.
		if(mode == MODE.ADDTEXT && muc == null) {

			return;
		}

		// Releasing the button only marks the next press as a new stroke; nothing is painted.
		if(Input.GetMouseButton(0) == false) {

			if(inReset == false) {

				inReset = true;
			}
			
			return;
		}
		
		if(mode == MODE.ADDTEXT) {

			// This local R hides the brush-radius field, so the R/2 offset below is 0 for stamps.
			float R = 1;
			Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			temp -= transform.position;
			
			int x = (int)(temp.x * 100) + eraseTex.width / 2 - (int)R / 2;
			int y = (int)(temp.y * 100) + eraseTex.height / 2 - (int)R / 2;

			// Nothing is stamped while the cursor is off the canvas.
			if(x < 0 || y < 0 || x >= eraseTex.width || y >= eraseTex.height) {
				return;
			}

			// Keeps the stamp width within the canvas to the right of x. For example, a 64-pixel
			// stamp at x = 500 on a 512-pixel canvas is cut to 12.
			int tWidth = (int)Mathf.Clamp(muc.width,0,eraseTex.width-x);
			int tHeight = (int)Mathf.Clamp(muc.height,0,eraseTex.height-y);
			// Cuts off the part that would pass the left or bottom edge.
			int cutX = (int)Mathf.Max(tWidth/2-x,0);
			int cutY = (int)Mathf.Max(tHeight/2-y,0);

			Color[] mucC = muc.GetPixels(cutX,cutY,tWidth-cutX, tHeight-cutY, 0);

			try {
				Color[] eC = eraseTex.GetPixels(x-tWidth/2+cutX,y-tHeight/2+cutY, tWidth-cutX, tHeight-cutY,0);
				
				// Transparent stamp pixels take the canvas colour beneath them, so only the
				// stamp's visible shape is drawn.
				for(int i = 0; i < mucC.Length; i ++) {
					
					if(mucC[i].a == 0) {
						
						mucC[i] = eC[i];
					}
				}
			}
			catch (MissingReferenceException) {
				Debug.Log("CTY");
			}


			eraseTex.SetPixels(x-tWidth/2+cutX,y-tHeight/2+cutY, tWidth-cutX, tHeight-cutY, mucC, 0);
			eraseTex.Apply();
			
			return;
			
		}


		changemMaiCo();

		Vector3 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Adds adjust, a world-space shift that setAdjust sets, to move the brush away from the
		// cursor.
		mPos = mPos-transform.position + adjust;

		
		// The pixel mapping puts the sprite centre at half the width and moves left by R/2. With a
		// 512-pixel width, a cursor 0.5 units right of centre and R = 30, the result is 50 + 256 -
		// 15 = 291.
		int x2 = (int)(mPos.x * 100) + eraseTex.width / 2;
		int y2 = (int)(mPos.y * 100) + eraseTex.height / 2;

		x2 = x2 - R/2;
		y2 = y2 - R/2;

		to.x = x2;
		to.y = y2;

		// On the first frame of a stroke there is no previous pixel, so the segment has zero
		// length and paints a single dot.
		if(inReset) {

			from.x = to.x;
			from.y = to.y;

			inReset = false;
		}

		// The work area is the box around both ends grown by R and clipped to the canvas, so only
		// that block is read and written back.
		int startY = (int)Mathf.Clamp(Mathf.Min(from.y, to.y) - R, 0, eraseTex.height);
		int startX = (int)Mathf.Clamp(Mathf.Min(from.x, to.x) - R, 0, eraseTex.width);

		float endY = Mathf.Clamp(Mathf.Max(from.y, to.y) + R, 0, eraseTex.height);
		float endX = Mathf.Clamp(Mathf.Max(from.x, to.x) + R, 0, eraseTex.width);

		int width2 = (int)(endX - startX);
		int height2 = (int)(endY - startY);

		float pointRadius = R * R;
		// Pixels farther than R + 1 from the segment are skipped; with R = 30 that means a squared
		// distance above 961. BIGCO widens the limit to 3R + 1.
		float pointRadius2 = (R+1) * (R+1);
		
		if(mode == MODE.BIGCO) {
			pointRadius2 = (R*3+1) * (R*3+1);
		}
		
		Color[] cols = eraseTex.GetPixels(startX, startY, width2, height2, 0);
		
		Color[] cc = cols;
		
		// In TEXT mode the stroke copies the same block from coverTex, which must be at least as
		// large as the canvas.
		if(mode == MODE.TEXT && coverTex.GetPixels(startX, startY, width2, height2, 0) != null) {
			cc = coverTex.GetPixels(startX, startY, width2, height2, 0);
		}

		Color a = new Color (0,0,0,0.002f);
		
		Vector2 start = new Vector2(startX, startY);
		
		for(int cy = 0; cy < height2; cy++) {
			for(int cx = 0; cx < width2; cx ++) {
				
				Vector2 p2 = new Vector2(cx, cy) + start;
				
				// Distances are measured from pixel centres, half a pixel in from each corner.
				Vector2 p = p2 + new Vector2(0.5f, 0.5f);
				
				float distance = (p - NearestPointStrict(from, to, p)).sqrMagnitude;
				
				if(distance > pointRadius2) {
					continue;
				}
				
				switch(mode) {
					
				case MODE.TEXT:
					
					if(cc[cy * width2 + cx].a != 0) {
						
						cols[cy * width2 + cx] = cc[cy * width2 + cx];
					}
					
					else {

						cols[cy * width2 + cx] = a;

					}
					
					break;
					
				case MODE.DEL:
					
					a = new Color (0,0,0,0.02f);
					
					// GaussFalloff turns the distance into a weight between 0 and 1 that falls
					// quickly near R; the branch below keeps the old pixel when the weight is 0.
					distance = GaussFalloff(Mathf.Sqrt(distance), R);

					if(distance > 0) {

					}

					else	{

						a = cols[cy * width2 + cx];
					}
					
					cols[cy * width2 + cx] = a;
					
					break;

				case MODE.YELLOWBOUND:
					myColor.a = 1;
					a = myColor;
					a.a = 1;

					distance = GaussFalloff(Mathf.Sqrt(distance), R);
					
					if(distance > 0) {

						// A pixel that ColorDes.Compare matches to myColor stays myColor.
						// Otherwise, a weight below 0.01 (about 0.9R from the line, roughly 27
						// pixels when R = 30) turns it yellow.
						if(ColorDes.Compare(cols[cy * width2 + cx],myColor) == true) {
							
						}

						else if(distance < 0.01) {
							
							a = Color.yellow;
						}

					}
					
					else	{
						
						a = cols[cy * width2 + cx];
					}
					
					cols[cy * width2 + cx] = a;
					
					break;

				// CO, BIGCO and SEVEL all paint myColor at full alpha.
				default:
					
					a = myColor;
					a.a = 1;
					
					distance = GaussFalloff(Mathf.Sqrt(distance), R);
					
					if(distance > 0) {
						
					}
					
					else	{
						
						a = cols[cy * width2 + cx];
					}
					
					cols[cy * width2 + cx] = a;
					break;
				}
				
			}
		}
		
		eraseTex.SetPixels(startX, startY, width2, height2, cols, 0);
		eraseTex.Apply();

		// The next frame continues the stroke from here, which keeps a fast drag continuous.
		from = to;
	}
	
	void changemMaiCo () {
		
		// In SEVEL mode each painted frame uses a new random opaque colour.
		if(mode == MODE.SEVEL) {
			
			myColor = new Color (Random.Range(0f,1f), Random.Range(0f,1f),Random.Range(0f,1f), 1);
		}
	}
	
	/// <summary>
	/// Restores every pixel to the blank value that Awake uses, without changing the sprite or the
	/// stroke state.
	/// </summary>
	public void clearEraseTex (){
		
		Color a = new Color (1,1,1,0.002f);
		
		for(int y =0; y < eraseTex.height; y++) {
			
			for(int x = 0; x < eraseTex.width; x ++) {
				
				eraseTex.SetPixel(x,y, a);
			}
			
		}
		
		eraseTex.Apply();
	}

	private static Vector2 Normalize(Vector2 p) {
		float length = p.magnitude;
		return p/length;
	}
	
	private static float GaussFalloff (float distance, float inRadius) {
		// Computes 360 raised to -(d/R)^2.5 - 0.01. At d = 0 this gives about 0.943, and at d = R
		// it gives about 0.0026.
		return Mathf.Clamp01(Mathf.Pow(360, -Mathf.Pow(distance/inRadius, 2.5f)-0.01f));
	}
	
	private static Vector2 NearestPointStrict ( Vector2 lineStart ,   Vector2 lineEnd ,   Vector2 point ){
		Vector2	 fullDirection = lineEnd-lineStart;
		// A click or a still cursor gives a zero-length segment, whose nearest point is its start.
		if(fullDirection.sqrMagnitude == 0) {
			return lineStart;
		}
		Vector2	lineDirection = Normalize(fullDirection);
		// lineDirection has unit length, so the division leaves the projection length unchanged.
		// Clamping between 0 and the segment length keeps the result on the segment.
		float closestPoint = Vector2.Dot(point-lineStart, lineDirection) / Vector2.Dot(lineDirection, lineDirection);
		return lineStart+(Mathf.Clamp (closestPoint, 0.0f, fullDirection.magnitude)*lineDirection);
	}

	/// <summary>
	/// The next frame with the button held starts a new stroke at the cursor instead of joining it
	/// to the last point.
	/// </summary>
	public void Reset () {

		inReset = true;
	}
}
