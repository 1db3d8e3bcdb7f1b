/*
 * Drawing helpers meant to be called from an OnGUI method. Each one can rotate the GUI around pos
 * by rot degrees, then draws a label, button, bar or blinking image. The same rotation is then
 * undone so that later GUI calls stay upright.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class GUIClass : MonoBehaviour
{
	private  int  flashInc = 0;
	private  bool  flashState = true;
	public virtual void  DrawImage( Vector2 pos, int rot, Texture2D image )
	{
		// Zero rotation skips the matrix change entirely; otherwise the rotation is reversed after
		// drawing.
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot, pos );
		GUI.Label( new Rect( pos.x, pos.y, image.width, image.height ), image);
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot * -1, pos );
	}

	public virtual void  DrawText( Vector2 pos, int rot, int width, int height, string text, string style )
	{
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot, pos );
		GUI.Label( new Rect( pos.x, pos.y, width, height ), text, style);
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot * -1, pos );
	}

	public virtual  bool DrawButton( Vector2 pos, int rot, int width, int height, string text, string style )
	{
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot, pos );
		bool pressed = GUI.Button( new Rect( pos.x, pos.y, width, height ), text, style);
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot * -1, pos );
		return pressed;
	}

	public virtual void  DrawProgressBar( Vector2 pos, int rot, int value, int width, int height, Texture2D image )
	{
		// A zero or negative value draws nothing at all.
		if ( value <= 0 )
			return;
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot, pos );
		// value is a percentage of width, e.g. 45 of 200 pixels draws 90 pixels.
		GUI.DrawTexture( new Rect( pos.x, pos.y, Mathf.RoundToInt( value * 0.01f * width ), height), image);
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot * -1, pos );
	}


	public virtual void  DrawImageFlashing( Vector2 pos, int rot, float interval, Texture2D image )
	{
		// The counter counts calls, not seconds, and is shared by every flashing image drawn
		// through this instance.
		flashInc++;
		if ( flashInc > interval )
		{
			flashState = !flashState;
			flashInc = 0;
			// The hidden phase restarts the count at half the interval, so it is shorter. With
			// interval 20, the image shows for 21 calls and hides for 11.
			if ( !flashState )
				flashInc = Mathf.FloorToInt( interval * .5f );
		}
		if ( !flashState )
			return;
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot, pos );
		GUI.Label( new Rect( pos.x, pos.y, image.width, image.height ), image);
		if ( rot != 0 )
			GUIUtility.RotateAroundPivot( rot * -1, pos );
	}

}
