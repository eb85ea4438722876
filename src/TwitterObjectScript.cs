/*
 * Shares a fixed promotional message on Twitter through the TwitterAndroid plugin and checks for a
 * network connection first. TestConnection runs as an endless coroutine that pings a fixed
 * address. It sets thereIsConnection false when a ping takes more than 2 seconds and true
 * otherwise. Start launches the coroutine and initialises the plugin and its handlers only if
 * thereIsConnection is already true at that point. Post needs twitterInitialized, which the
 * initialisation event sets, while PostInGame skips that check. When the user is not logged in,
 * either method opens the login dialog and sets mustPostMessage, so the login handler makes the
 * post.
 */
using UnityEngine;
using System.Collections;
public class TwitterObjectScript : MonoBehaviour
{
    private bool loadingShiz;
    private bool mustPostMessage;
    private bool inGame;
    private bool twitterInitialized;
    private bool thereIsConnection;


    /// <summary>
    /// Each pass waits up to maxTime, adding frame time, for the ping to finish. For example, with
    /// 0.5 s frames and a ping still pending, timeTaken reaches 2.5 on the fifth frame, the flag
    /// goes false, and a new ping starts on a later frame.
    /// </summary>
    IEnumerator TestConnection()
    {
        float timeTaken = 0f;
        float maxTime = 2f;
        
        while (true)
        {


            Ping testPing = new Ping("74.125.79.99");
            timeTaken = 0f;
            while (!testPing.isDone)
            {

                timeTaken += Time.deltaTime;
                if (timeTaken > maxTime)
                {
                    thereIsConnection = false;
                    break;
                }
                yield return null;
            }
            // Getting here without the break means isDone became true within maxTime, which marks
            // the connection as up.
            if (timeTaken <= maxTime)
            {
                thereIsConnection = true;
            }
            // Waits one frame before the next ping, so pings repeat for as long as the coroutine
            // runs.
            yield return null;

        };

   
           

       
        
    }
    void Start()
    {

        StartCoroutine(TestConnection());
        inGame = false;
        mustPostMessage = false;
        loadingShiz = false;

        if (thereIsConnection)
        {
            TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");

            TwitterAndroidManager.twitterInitializedEvent += () =>
            {
                twitterInitialized = true;
            };
            // fires when login succeeds
            TwitterAndroidManager.loginDidSucceedEvent += (username) =>
            {
                loadingShiz = false;
                if (mustPostMessage)
                {
                    if (inGame)
                    {
                        TwitterAndroid.postUpdate("Blow up the buildings before you crash in Paper Glider Bomber! It's explosive Free Android and iPhone fun!");
                    }
                    else
                    {
                        TwitterAndroid.postUpdate("Blow up the buildings before you crash in Paper Glider Bomber! It's explosive Free Android and iPhone fun!");
                    }

                    // Cleared after posting, so only a login started by Post or PostInGame leads
                    // to a post.
                    mustPostMessage = false;
                }
                print("Login Succeeded, username: " + username);
            };


            TwitterAndroidManager.loginDidFailEvent += (error) =>
            {
                EtceteraAndroid.showAlert("Login Failed", "" + error, "Ok");

                print("Login Failed: " + error);
            };


            TwitterAndroidManager.requestSucceededEvent += (succeeded) =>
            {


                print("Request Succeeded: " + succeeded);
            };


            TwitterAndroidManager.requestFailedEvent += (error) =>
            {
                EtceteraAndroid.showAlert("Request Failed", "" + error, "Ok");

                print("Request failed: " + error);
            };
        }
    }

    void Update()
    {
        if (loadingShiz)
        {
        }
    }


    public void Post()
    {
        // Execution continues after this alert, so the twitterInitialized check below still runs.
        if (thereIsConnection == false)
        {
            EtceteraAndroid.showAlert("No connection", "Please connect to the internet", "Ok");
        }
        if (twitterInitialized)
        {
            inGame = false;
            loadingShiz = true;
            if (!TwitterAndroid.isLoggedIn())
            {
                mustPostMessage = true;
                TwitterAndroid.showLoginDialog();   //Twitter Post - Login
            }
            else
            {
                TwitterAndroid.postUpdate("Blow up the buildings before you crash in Paper Glider Bomber! It's explosive Free Android and iPhone fun!");
            }
        }
        else
        {
            EtceteraAndroid.showAlert("Twitter not init", "sort it", "Ok");
        }
    }

    /// <summary>
    /// Sets inGame for the login handler and calls the plugin directly, without the connection and
    /// initialisation checks that Post makes.
    /// </summary>
    public void PostInGame()
    {

        inGame = true;
        loadingShiz = true;
        if (!TwitterAndroid.isLoggedIn())
        {
            mustPostMessage = true;
            TwitterAndroid.showLoginDialog();   //Twitter Post - Login
        }
        else
        {
            TwitterAndroid.postUpdate("Blow up the buildings before you crash in Paper Glider Bomber! It's explosive Free Android and iPhone fun!");
        }
    }
}
