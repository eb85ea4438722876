/*
 * Posts a status update through the TwitterAndroid plugin and shows a loading panel while a login
 * or post is pending. Post sets loadingShiz, and each frame Update moves the panel to the origin
 * while it is true and to x 400 otherwise. Any of the four event handlers registered in Start
 * clears it. If the user is not logged in, Post opens the login dialog and sets mustPostMessage,
 * so the login success handler makes the post.
 */
using UnityEngine;

public class TweetButtonScript : MonoBehaviour
{

    private Vector3 inView = new Vector3(0f, 0f, 0f);
    private Vector3 outView = new Vector3(400f, 0f, 0f);
    private bool loadingShiz;
    public UIButton logoutButton;
    public UIPanel loadingPanel;
    private bool mustPostMessage;

	void Start ()
	{
        TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");

        loadingShiz = false;
           
        TwitterAndroidManager.loginDidSucceedEvent += (username) =>
        {
            loadingShiz = false;
            if (mustPostMessage)
            {
                // mustPostMessage is cleared after posting, so a later login made without Post
                // does not post.
                TwitterAndroid.postUpdate("im posting this logged in from Unity: " + Time.deltaTime);
                mustPostMessage = false;
            }
        };

       

        TwitterAndroidManager.loginDidFailEvent += (error) =>
        {
            loadingShiz = false;
            print("twitter login failed: " + error);
        };


        TwitterAndroidManager.requestSucceededEvent += (result) =>
        {
            loadingShiz = false;
            print("twitter post successful");
        };


        // fired when there is an error when posting the update
        TwitterAndroidManager.requestFailedEvent += (error) =>
        {
            loadingShiz = false;
            print("twitter post failed: " + error);
        };

    }
	void Update()
    {
		if (loadingShiz == true)
		{
			loadingPanel.transform.position = inView;
		}
		else
		{
			loadingPanel.transform.position = outView;
		}
    }


    public void Post()
	{
        Debug.Log("Twitter Post");
        loadingShiz = true;
		print("Post twitter");
		if (!TwitterAndroid.isLoggedIn())
		{
			TwitterAndroid.showLoginDialog();
            mustPostMessage = true;
		}
        else
        {
            TwitterAndroid.postUpdate("im posting this from Unity: " + Time.deltaTime);
        }
        
	}
    public void Logout()
    {
        TwitterAndroid.logout();
    }

}
