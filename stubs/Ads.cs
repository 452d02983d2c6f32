// Stand-ins for the ad SDKs: ConsoliGSSUtills (banner and full-screen ads) and AdmobBanner (a
// banner). Each prints what it would show or hide.
using System;
using UnityEngine;

public static class ConsoliGSSUtills
{
	public static void showBanner() => Console.WriteLine("ad: banner shown");
	public static void showAd(int placement) => Console.WriteLine("ad: full-screen ad " + placement + " shown");
}

public class AdmobBanner : MonoBehaviour
{
	public void showbanner() => Console.WriteLine("admob: banner shown");
	public void hidebanner() => Console.WriteLine("admob: banner hidden");
}
