/*
 * A MonoBehaviour whose single method, Test, prints a fixed message.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{

    public TestScript()
    {
    }

    public void Test()
    {
        print ("Test Working!!!!!!!!!!!!");
        
    }


}
