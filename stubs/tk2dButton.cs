// Replacement for 2D Toolkit's tk2dButton as this project uses it: while enabled, a tap on its
// object's collider sends messageName to targetObject, with itemNumber for a method that takes one.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public int itemNumber;

	void OnMouseDown()
	{
		if (enabled) targetObject.SendMessage(messageName, itemNumber);
	}
}
