/*
 * Fades the attached Image's color toward transparent. FadeIn runs as a coroutine, starts from the
 * color's clamped alpha and lowers it each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

public class PainFade : MonoBehaviour {

	[HideInInspector] public Image painImageComponent;
	
	// Use this for initialization
	void Start () {
		
		painImageComponent = GetComponent<Image>();
		
	}
	
	public IEnumerator FadeIn(Color color, float fadeLength)
	{
		Color tempColor = color;
		tempColor.a = 0;
		painImageComponent.color = tempColor;

        color.a = Mathf.Clamp01(color.a);

		float time = 0;
		while(time < fadeLength * 3)
		{
			time += Time.deltaTime * 1.15f; 

			// Alpha is color.a times 1 − time/fadeLength, clamped to 0..1: with fadeLength 2, time
			// 1 gives half.
			tempColor.a = Mathf.InverseLerp(fadeLength, 0, time) * color.a;
			painImageComponent.color = tempColor;
				
			yield return null;
		}
		
	}
	
}
