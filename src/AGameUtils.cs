/*
 * Static helpers that open store pages, launch a feedback email through an Android Java plugin,
 * and start and log Flurry analytics. All helpers read the public static strings at the top, so
 * editing those strings changes what gets sent or opened.
 */
using UnityEngine;

public class AGameUtils : MonoBehaviour {

   #region Constants

   /// <summary>
   /// The Email subject
   /// </summary>
   public static string EMAIL_SUBJECT = "Cowboy Hunter Western Bounty";

   /// <summary>
   /// The Pacakage name.
   /// </summary>
   public static string PACKAGE_NAME = "com.example.cowboy.gang.shooting";

   /// <summary>
   /// The Email version.
   /// </summary>
   public static string EMAIL_VERSION = "1.0.1";

   /// <summary>
   /// The Email identifier.
   /// </summary>
   public static string EMAIL_ID = "support@gamestudio.example";

   /// <summary>
   /// The more apps URL.
   /// </summary>
   public static string MORE_APPS_URL = "market://search?q=pub:Example+Game+Publisher";
public static string INAPP_ID = "YOUR_PLAY_LICENSE_PUBLIC_KEY";
   #endregion

   #region Public Static Methods

   public static string FLURRY_ID = "YOUR_FLURRY_API_KEY";

   public static void initAnalytics()
   {
       Analytics.Flurry.Instance.StartSession(FLURRY_ID, FLURRY_ID);
   }

   public static void SendFeedbackMail()
   {
       AndroidJavaObject activityInstance;

       // Resolves the Java class by name, which works only in an Android player that includes it.
       AndroidJavaClass kyme3dapp = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
       activityInstance = kyme3dapp.CallStatic<AndroidJavaObject>("instance");
       // Arguments are positional, so their order must match the parameters of the Java sendEmail
       // method.
       activityInstance.Call("sendEmail", EMAIL_SUBJECT, PACKAGE_NAME, EMAIL_VERSION, EMAIL_ID);
   }
   
   /// <summary>
   /// Rateuses the link.
   /// </summary>
   public static void rateUsLink()
   {
       // With the current package name this yields
       // ...details?id=com.example.cowboy.gang.shooting&hl=en.
       string link = "https://play.google.com/store/apps/details?id=" + AGameUtils.PACKAGE_NAME + "&hl=en";
       Application.OpenURL(link);
   }

   /// <summary>
   /// Mores the apps link.
   /// </summary>
   public static void moreAppsLink()
   {
       Application.OpenURL(MORE_APPS_URL);
   }

   public static void LogAnalyticEvent(string eventMessage)
   {
       // Outside Android and iOS players, such as the editor, nothing is logged.
       if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
       {
           Analytics.Flurry.Instance.LogEvent(eventMessage);
       }
   }
   #endregion

}
