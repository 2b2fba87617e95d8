using UnityEngine;
using System.Collections;

/// <summary>
/// Fades a hotspot marker in or out by ramping its material's "_Cutoff" value, and remembers the
/// last requested direction.
/// </summary>
public class HotSpotIntegration : MonoBehaviour {
	public bool IsAlwayOn = false;
	public int IntegrationID = -1;

	public enum FadeMode{ FadeModeIn, FadeModeOut, FadeModeNone}

	FadeMode mCurrentFadeMode = FadeMode.FadeModeNone;
	bool mIsFading = false;
	public FadeMode GetCurrentFadeMode(){
		return mCurrentFadeMode;
	}
	// Use this for initialization
	void Start () {
	
	}
	public void SayHello()
	{
		Debug.Log("Plane ID : "+IntegrationID);
	}
	/// <summary>
	/// intAlpGoa 1 starts at 0 and rises; 0 starts at 1 and falls. Either way the value covers 0..1
	/// in floDur seconds and ends on its goal, 1 or 0.
	/// </summary>
	public IEnumerator corfunAlp(GameObject gamobjGamObj, float floWai, float floDur, int intAlpGoa)
	{
		mIsFading = true;
		float floAlp = 1 - intAlpGoa;
		intAlpGoa = 2 * intAlpGoa - 1;
		yield return new WaitForSeconds(floWai);
		while (floAlp >= 0f && floAlp <= 1f) 
		{
			gamobjGamObj.GetComponent<Renderer>().material.SetFloat("_Cutoff", floAlp);
			floAlp += Time.deltaTime / floDur * intAlpGoa;
			yield return true;
		}
		gamobjGamObj.GetComponent<Renderer>().material.SetFloat("_Cutoff", Mathf.Clamp01(floAlp));
		mIsFading = false;
	}
	public bool IsFading()
	{
		return mIsFading;
	}
	public void FadeIn(GameObject gamobjBac)
	{
		// A repeated request in the same direction does not start a second coroutine.
		if(mCurrentFadeMode == FadeMode.FadeModeIn)
			return;
		mCurrentFadeMode = FadeMode.FadeModeIn;
		StopAllCoroutines();
		StartCoroutine(corfunAlp(gamobjBac,0f,2F,1));
	}
	public void FadeOut(GameObject gamobjBac)
	{
		if(mCurrentFadeMode == FadeMode.FadeModeOut)
			return;
		mCurrentFadeMode = FadeMode.FadeModeOut;
		StopAllCoroutines();
		StartCoroutine(corfunAlp(gamobjBac,0f,2F,0));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
