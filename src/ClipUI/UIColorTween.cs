/*
 * Blinks a Graphic on this object between tweenColor and its starting color, switching every
 * duration seconds, until StopTween restores that color. A time of -1 marks it idle, so StartTween
 * does nothing while a tween runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColorTween : MonoBehaviour
{
	public Color tweenColor = new Color(1f, 0.8f, 0f);
	public float duration = 0.5f;

	private Graphic graphic;
	private Color initColor;
	private float time = -1f;

	public void StartTween()
	{
		if (time >= 0f)
		{
			return;
		}
		graphic = GetComponent<Graphic>();
		if (graphic != null)
		{
			initColor = graphic.color;
		}
		time = 0f;
	}

	public void StopTween()
	{
		if (time >= 0f && graphic != null)
		{
			graphic.color = initColor;
		}
		time = -1f;
	}

	void Update()
	{
		if (time < 0f || graphic == null)
		{
			return;
		}
		time += Time.deltaTime;
		// With duration 0.5, time 0.7 gives (int)1.4 = 1, odd, so the starting color shows.
		graphic.color = (int)(time / duration) % 2 == 0 ? tweenColor : initColor;
	}
}
