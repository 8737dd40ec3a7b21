/*
 * Opens fixed store pages through Application.OpenURL: this game's rating page, a publisher's
 * other games, and another game's page.
 */
using UnityEngine;
using System;

[Serializable]
public class RateUtils{

	private const string OtherGamesUrl = "market://search?q=pub:Example%20Publisher";
	private const string RateUrl = "market://details?id=com.example.wheelgame";
	private const string SuperJumpUrl = "market://details?id=com.example.jumpgame";

	public static void Rate(){
		Application.OpenURL (RateUrl);
	}
	
	public static void OtherGames(){
		Application.OpenURL (OtherGamesUrl);
	}
	
	public static void SuperJump(){
		Application.OpenURL (SuperJumpUrl);
	}
}
