/*
 * Fades the sprite in from transparent white, adding 0.05 alpha per frame, about twenty frames.
 */
using UnityEngine;
public class obj_SetAlpha : MonoBehaviour
{
	void Start ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
	}

	void Update ()
	{
		gameObject.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, gameObject.GetComponent<SpriteRenderer> ().color.a + 0.05f);
	}
}
