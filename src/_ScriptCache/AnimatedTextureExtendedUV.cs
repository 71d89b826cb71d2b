/*
 * Plays a sprite-sheet animation by offsetting and scaling the renderer's main texture every
 * frame, so only one grid cell is visible. The frame number comes from elapsed time, and rowNumber
 * and colNumber move the starting cell within the sheet.
 */
using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour {
	
	public int colCount = 4;
	public int rowCount = 4;

	public int rowNumber = 0;
	public int colNumber = 0;

	public int totalCells = 4;

	public int fps = 10;
	
	Vector2 offset;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}
	
	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps) {
		// At 10 fps, a Time.time of 2.35 gives 23, and with 4 cells 23 % 4 = 3.
		int index = (int)(Time.time * fps);
		
		index = index % totalCells;
		
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		
		Vector2 size = new Vector2(sizeX, sizeY);
		
		var u = index % colCount;
		// With colCount 4, index 3 gives column 3 and row 0.
		var v = index / colCount;
		
		float offsetX = (u + colNumber) * size.x;
		// UV coordinates start at the bottom-left, so rows count down from the top: in a 4-row
		// sheet, row 0 starts at 0.75.
		float offsetY = (1.0f - size.y) - (v + rowNumber) * size.y;
		
		Vector2 offset = new Vector2(offsetX, offsetY);
		
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
		
		
	}
	
}
