/*
 * Counts menu launches in PlayerPrefs and, if the player has not rated and the count is past two,
 * shows a rating prompt three seconds later. It also plays a rewarded ad that grants coins only
 * when watched to the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour
{

	public GameObject rateUS_;

	// Start is called before the first frame update
	void Start()
	{
		// The check runs before this launch is counted, so with a stored count of 3 the prompt
		// shows and the count resets to 0, then becomes 1 below.
		if (PlayerPrefs.GetInt("Rated") == 0 && PlayerPrefs.GetInt("BootCount") > 2)
		{
			StartCoroutine(rate());
			PlayerPrefs.SetInt("BootCount", 0);
		}
		// Loading the Shop scene does not count as a launch.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Shop")
		{
			PlayerPrefs.SetInt("BootCount", PlayerPrefs.GetInt("BootCount") + 1);
		}

	}
	IEnumerator rate()
	{
		yield return new WaitForSeconds(3f);
		rateUS_.SetActive(true);
	}
	public void rateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
		// Setting this flag stops Start from prompting again.
		PlayerPrefs.SetInt("Rated", 1);
		Fabric.Answers.Answers.LogCustom("Rated");
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
		}
		else if (!paused)
		{
		}
	}

	public void showReWarded()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(RewardedPlacementId, options);
	}
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Fabric.Answers.Answers.LogCustom("RewardedShown");
				// Only a finished ad adds 50 coins; skipped or failed ads give nothing.
				PlayerPrefs.SetInt("AvlblCoins", PlayerPrefs.GetInt("AvlblCoins") + 50);
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
		}
	}


	private const string RewardedPlacementId = "rewardedVideo";
}
