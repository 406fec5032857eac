using UnityEngine;

/// <summary>
/// A camera that trails the vehicle at a fixed offset and keeps facing the object tagged FinalStop.
/// </summary>
public class FollowPlayer : MonoBehaviour
{
    // Follow point for Car
    public Transform FollowCar;

    bool start;
    bool IsCargo;
    bool FollowObj;

    // Find point at which camera look
    GameObject lookMe;

    // Called right after Scene is loaded
    void Start()
    {
        // Only available in CITY level
        if (!GameManager.IsTutorialOrCity.Equals("City"))
        {
            // Removes the whole camera object outside the City level.
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Positing Camera Behind Car
        if (FollowObj)
        {
            // The offset is in world axes and does not rotate with the car, so the camera stays on
            // the +Z side whatever the heading.
            transform.position = new Vector3(FollowCar.transform.position.x + 1, FollowCar.transform.position.y + 3, FollowCar.transform.position.z + 7);
        }

        // Camera looks at point
        if (start)
        {
            // start is set only by FollowingTruck, and a FinalStop-tagged object must exist by
            // then.
            this.transform.LookAt(lookMe.transform.position);
        }
    }

    // Finds the object for the camera to look at in the respective Car Stand
    public void FollowingTruck(int t)
    {
        lookMe = GameObject.FindGameObjectWithTag("FinalStop");

        if (t == 1)
        {
            IsCargo = true;
        }
        else
        {
            IsCargo = false;
        }

        FollowObj = true;
        start = true;
    }
}
