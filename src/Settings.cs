/*
 * Exposes persisted app settings as static properties. Each property reads or writes one fixed key
 * through DataAccess, so the values live in that store rather than in fields.
 */
using UnityEngine;
using DallaVo;

public sealed class Settings : DallaVo.SingletonBase<Settings>
{
    #region constructor

    /// <summary>
    /// The constructor has no access modifier, so it is private, and code outside this class cannot
    /// write new Settings().
    /// </summary>
    Settings(){}

    #endregion

    #region app play count
    public static int playCount
    {
        get{ return DataAccess.getInt("SettingsPlayCount"); }
        set{ DataAccess.setInt("SettingsPlayCount", value); }
    }

    public static void incrementPlayCount()
    {
        // This reads the stored value, adds one and writes it back through the setter. For
        // example, a stored 4 is read as 4 and saved as 5.
        playCount++;
    }
    #endregion

    #region user rated app
    public static bool userRatedApp
    {
        get{ return DataAccess.getBool("SettingsUserRatedApp"); }
        set{ DataAccess.setBool("SettingsUserRatedApp", value); }
    }
    #endregion
    
    #region users facebok
    public static bool likedUsOnFacebook
    {
        get{ return DataAccess.getBool("SettingsLikedUsOnFacebook"); }
        set{ DataAccess.setBool("SettingsLikedUsOnFacebook", value); }
    }
    #endregion

    #region users twitter
    public static bool followingUsOnTwitter
    {
        get{ return DataAccess.getBool("SettingsFollowingUsOnTwitter"); }
        set{ DataAccess.setBool("SettingsFollowingUsOnTwitter", value); }
    }
    #endregion

    #region leaderboard settings
    /// <summary>
    /// Stored as a plain int. What each index means is decided by the code that reads it.
    /// </summary>
    public static int leaderboardIndex
    {
        get { return DataAccess.getInt("SettingsLeaderboardIndex"); }
        set { DataAccess.setInt("SettingsLeaderboardIndex", value); }
    }

    public static int leaderboardTimescope
    {
        get { return DataAccess.getInt("SettingsLeaderboardTimescope"); }
        set { DataAccess.setInt("SettingsLeaderboardTimescope", value); }
    }
    #endregion
}
