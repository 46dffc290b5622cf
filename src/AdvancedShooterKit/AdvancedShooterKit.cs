/*
 * Declares shared enums and two delegate types in the AdvancedShooterKit namespace, plus
 * interface, enum and delegate declarations placed in Google Play Games, Google Play Services and
 * Google Mobile Ads namespaces. None of these types carry behaviour here: other code implements
 * the interfaces, attaches handlers that match the delegates, and uses the enums as options. Enums
 * without explicit values number their members from zero in declaration order, so
 * FiringMode.Single is 1 and ArmorType.Ultra is 4.
 */
using UnityEngine;
using System;
using AdvancedShooterKit;

namespace AdvancedShooterKit
{
	public enum FiringMode { Automatic, Single, Double, Triple }
	public enum ResetModes { UpdateStart, UpdateEnd }
	/// <summary>
	/// The numbering skips 1: Update is 0, LateUpdate 2 and FixedUpdate 3, so casting the integer 1
	/// to UpdateType yields no named member.
	/// </summary>
	public enum UpdateType { Update, LateUpdate = 2, FixedUpdate = 3 }
	public enum WeaponType { Standart, Keep, Thrown}
	public enum ArmorType { None, Lite, Medium, Heavy, Ultra}
	public enum CrosshairView  { None, OnlyPoint, OnlyCross, All}
	public enum CrosshairMode  { None, Point, Cancel, Hand, Swap, Ammo, Health }
	public enum PickupType { Health,Melee, Smallarms, Ammo, Thrown }
	public enum AxisType  { UnityAxis,CustomAxis}
	public enum ActionEvent  { Down,Pressed,Up}
	/// <summary>
	/// AxisHandler receives one float value per call, while ActionHandler takes no arguments.
	/// </summary>
	public delegate void AxisHandler(float value);
    public delegate void ActionHandler();
}

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus();
    }
    /// <summary>
    /// The constraint limits R to types implementing Result, so Stats_LoadPlayerStatsResult below
    /// can serve as the type argument.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        PlayerStats getPlayerStats();
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }
    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
        string ProductId { get; }
    }
}

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
    internal interface IInAppPurchaseListener
    {
	void FireOnInAppPurchaseFinished(GoogleMobileAds.Api.IInAppPurchaseResult result);
        bool FireIsValidPurchase(string sku);
    }
}

namespace GooglePlayGames
{
	internal delegate void ReportProgress (string id, double progress, Action<bool> callback);
	internal interface IClientImpl
	{
		Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();
		TokenClient CreateTokenClient (bool reset);
		void GetPlayerStats (IntPtr apiClient, Action<BasicApi.CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
	}
}

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
    /// <summary>
    /// These leaderboard enums start at 1, so their default value 0 is not a named member; Weekly
    /// and AllTime follow as 2 and 3.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly,
        AllTime
    }
    public enum LeaderboardCollection
    {
        Public = 1,
        Social
    }
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered
    }
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
