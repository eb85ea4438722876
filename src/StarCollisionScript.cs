using UnityEngine;


public class StarCollisionScript : MonoBehaviour
{
    GameObject plane;
    GameObject sceneManager;
    GameObject gameScene;
    GameObject cameraView;
	private Vector3 offScreen;
     
    private static AudioSource explosionSound = null;
    private bool bonusRound;
    private int bonusBuildings;


	void Start ()
	{
        if (explosionSound == null)
        {
            explosionSound = GameObject.Find("star explosion").GetComponent<AudioSource>();
        }
        cameraView = GameObject.Find("Camera");
        plane = GameObject.Find("Plane Object");
		sceneManager = GameObject.Find("SceneManager");
        gameScene = GameObject.Find("SceneObject");
        offScreen = new Vector3(0, 1000f, 0);
        bonusBuildings = gameScene.GetComponent<GameSceneScript>().BonusBuildings();

	}
    // Update is called once per frame
    void Update ()
	{

	}




	private void OnTriggerEnter(Collider collision)
	{
        bonusRound = sceneManager.GetComponent<SceneManager>().BonusLevel();
        print("Bonus Round " + bonusRound);
		if (collision.gameObject.CompareTag("Plane Object"))
		{
			plane.active = false;
			plane.transform.position = offScreen;
			sceneManager.GetComponent<SceneManager>().PlaneDestroyed();
            

		}
		else
		{
            explosionSound.Play();
            
			Instantiate(Resources.Load("Star Explosion"), transform.position, Quaternion.identity);
            if (bonusRound)
            {
                cameraView.GetComponent<GUIScript>().StarCounter();//GUIScript counts the number of destroyed buildings
            }
            else
            {
                cameraView.GetComponent<GUIScript>().Multiplier();//GUIScript counts the number of destroyed buildings
            }
			if (collision.gameObject.CompareTag("Bomb"))//destroy the bomb if we hit a building, there will be no bomb if the bomb has blown the building up
			{
				Destroy(collision.gameObject);
			}
			Destroy(gameObject);
            
		}
    }
}
