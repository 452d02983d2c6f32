/*
 * Accumulates elapsed seconds each frame until StopTimer is called, then on a later frame submits
 * once a total made of those seconds plus the value saved under "finalScore" in PlayerPrefs.
 * SubmitScore saves the new total back, posts it to a leaderboard through KTGameCenter, and
 * reports progress on four achievements whose thresholds are the public time fields. Start loads
 * the saved value that SubmitScore adds to.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountUp : MonoBehaviour 
{
	public bool stopTimerOnLevelComplete;
	float previousScore;
	float finalScore;
	/// <summary>
	/// Keeps Update from submitting more than once, since the stopped branch runs on every frame
	/// after StopTimer.
	/// </summary>
	bool once = true;
	public float countUp;

	/// <summary>
	/// Thresholds are compared against the accumulated total in seconds; they must ascend for the
	/// branches in SubmitScore to form contiguous bands.
	/// </summary>
	public float rookieTime = 600; /** Countup -- Achievement Board values */
	public float enthusiastTime = 1800;
	public float loverTime = 5400;
	public float addictTime = 18000;

	void  Start () 
	{
		stopTimerOnLevelComplete = false;
		// PlayerPrefs.GetFloat returns 0 when the key is absent, so the first run starts from
		// zero.
		previousScore = PlayerPrefs.GetFloat ("finalScore");

		Debug.Log (" Previous Score Value :  " + previousScore);
	}
	
	// Update is called once per frame
	void  Update () 
	{
		
		if ( stopTimerOnLevelComplete == false)
		{
			countUp += Time.deltaTime;
		}
		else 
		{
			Debug.Log ("Submit Score function called");
			if (once) {
				SubmitScore ();
				once = false;
			} 
		}
	}

	public void SubmitScore() 
	{
		// The total carries over across sessions because it adds to the previously saved value.
		finalScore = previousScore + countUp;
		Debug.Log ("Final Score:  " + finalScore);
		PlayerPrefs.SetFloat ("finalScore", finalScore);
		KTGameCenter.SharedCenter().SubmitFloatScore( finalScore, 0, "RobotWarHeroesLeaderboard");
		Debug.Log("---Submit Score value after--- " + finalScore);

		if (finalScore < (rookieTime)) 
		{   
			// Below the first threshold every achievement gets a truncated percentage, e.g. 300
			// seconds gives 50, 16, 5 and 1.
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / rookieTime)*100 ), "RobotWarHeroesRookieAnnihilator" ,false); 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / enthusiastTime)*100 ), "RobotWarHeroesTalentedAnnihilator" , false); 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / loverTime)*100 ), "RobotWarHeroesCompetentAnnihilator" , false); 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / addictTime)*100 ), "RobotWarHeroesMasterAnnihilator" , false); 
		}
		else if (finalScore >= (rookieTime) && finalScore < (enthusiastTime)) 
		{ 
			// Reached thresholds are sent as 100 with the flag set, the rest as percentages, e.g.
			// 1000 seconds gives 100, 55, 18 and 5.
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesRookieAnnihilator" , true);   // Additional Checks for Game Center 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / enthusiastTime)*100 ), "RobotWarHeroesTalentedAnnihilator" , false); 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / loverTime)*100 ), "RobotWarHeroesCompetentAnnihilator", false); 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / addictTime)*100 ), "RobotWarHeroesMasterAnnihilator" , false); 
		}
		else if (finalScore >= (enthusiastTime) && finalScore < (loverTime))
		{ 
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesRookieAnnihilator" , true); 
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesTalentedAnnihilator" , true);   // Additional Checks for Game Center 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / loverTime)*100 ), "RobotWarHeroesCompetentAnnihilator" ,false); 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / addictTime)*100 ), "RobotWarHeroesMasterAnnihilator" , false); 
		}
		else if (finalScore >= (loverTime) && finalScore < (addictTime))
		{ 
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesRookieAnnihilator" , true); 
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesTalentedAnnihilator" , true); 
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesCompetentAnnihilator" , true);    // Additional Checks for Game Center 
			KTGameCenter.SharedCenter().SubmitAchievement( (int) ((finalScore / addictTime)*100 ), "RobotWarHeroesMasterAnnihilator" , false); 
		}
		else if (finalScore >= (addictTime))
		{ 
			// At or above the highest threshold all four achievements are sent as complete.
			KTGameCenter.SharedCenter().SubmitAchievement( 100, "RobotWarHeroesRookieAnnihilator", true); 
			KTGameCenter.SharedCenter().SubmitAchievement( 100, "RobotWarHeroesTalentedAnnihilator", true); 
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesCompetentAnnihilator" , true);
			KTGameCenter.SharedCenter().SubmitAchievement(100, "RobotWarHeroesMasterAnnihilator" , true); 
		}
	}

	public void StopTimer() 
	{
		// The flag is never cleared in this class, so once stopped the timer stays stopped and
		// further calls change nothing.
		if (stopTimerOnLevelComplete == false)
		{
			stopTimerOnLevelComplete = true;
		}
	}
}
