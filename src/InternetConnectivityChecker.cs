/*
 * Logs the device's network reachability every frame, telling apart no connection, mobile data and
 * local network. It only writes to the log and changes no state.
 */
using UnityEngine;

public class InternetConnectivityChecker : MonoBehaviour
{
    void Update()
    {
        // Check internet connectivity regularly
        CheckInternetConnectivity();
    }

    void CheckInternetConnectivity()
    {
        // This is the reachability the platform reports, not proof that any particular server
        // answers.
        NetworkReachability networkReachability = Application.internetReachability;

        switch (networkReachability)
        {
            case NetworkReachability.NotReachable:
                Debug.Log("No internet connection");
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                Debug.Log("Connected via mobile data");
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                Debug.Log("Connected via Wi-Fi");
                break;
        }
    }
}
