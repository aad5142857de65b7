/*
 * Draws text at a screen position that rises and fades over three seconds, then destroys its own
 * object. Init has to run first, because it chooses the style that OnGUI colours.
 */
using UnityEngine;

public class FloatUpLabel : MonoBehaviour
{
	string label = string.Empty;
	GUIStyle labelStyle;
	Vector3 pos;
	float currTime;
	const float time = 3.0f;
	float upPush;
	const float upPushSpeed = 0.17f;
	LabelColor color;
	
	public void Init (string label, Vector3 pos, LabelColor color)
	{
		this.label = label;
		this.pos = pos;
		this.color = color;
		
		// For example, a height of 720 selects the medium style.
		if (Screen.height <= 500) {
			labelStyle = HUDManager.Current.floatLabelStyleSmall;
		} else if (Screen.height <= 850) {
			labelStyle = HUDManager.Current.floatLabelStyleMedium;
		} else {
			labelStyle = HUDManager.Current.floatLabelStyleBig;
		}
	}
	
	void FixedUpdate ()
	{
		// The rise is 0.17 pixels per fixed step, not scaled by elapsed time.
		upPush += upPushSpeed;
		
		currTime += Time.deltaTime;
		if (currTime > time) {
			Destroy (gameObject);
		}
	}
	
	Color GetColor ()
	{
		// Fades linearly: at 1.5 seconds alpha is 0.5.
		float alpha = 1 - currTime / time;
		
		if (color == LabelColor.Red) {
			return new Color (1f, 0f, 0.33f, alpha);
		} else if (color == LabelColor.Blue) {
			return new Color (0, 0.33f, 1, alpha);
		} else {
			return new Color (0.8f, 0.81f, 0.87f, alpha);
		}
	}
	
	void OnGUI ()
	{
		labelStyle.normal.textColor = GetColor ();
		
		// GUI y runs downward, so y is flipped: with height 1000 and pos.y 300, the top sits at
		// 680 minus the rise.
		GUI.Label (new Rect (pos.x, (Screen.height - pos.y) - 20f - upPush, 200, 40), label, labelStyle);
	}
}
