/*
 * Shows a number ticking down after the value prefix, then after i_wait seconds blanks the text
 * and 0.3 seconds later shows a random final number.
 */
using UnityEngine;
using UnityEngine.UI;

public class textEnable : MonoBehaviour {

	public int startVal, endVal;
	float val;
	int finalVal;
	float waitingVal;
	public float i_wait;
	public  bool b_start;
	public string value;

	void OnEnable()
	{
		// The int overload excludes its second argument: endVal 10 and startVal 50 give a value
		// from 10 to 49.
		finalVal = Random.Range(endVal,startVal);
		waitingVal = 0;
		b_start = false;
		val = startVal;
		this.gameObject.GetComponent<Text>().text = "" + value + startVal;
	}

	// Update is called once per frame
	void Update () 
	{
		waitingVal += Time.deltaTime;
		if(!b_start)
		{
			if(val > 0)
			{
				val -= Time.deltaTime*20;
				this.gameObject.GetComponent<Text>().text = "" + value + (int)val;
			}
			else
			{
				val = startVal;
			}

			if(waitingVal >= i_wait)
			{
				b_start = true;
				this.gameObject.GetComponent<Text>().text = "";
				Invoke("showText",0.3f);
			}
		}
	}
	void showText()
	{
		this.gameObject.GetComponent<Text>().text = "" + value + finalVal;
	}
}
