/*
 * Checks connectivity by sending a request with a three-second timeout to a public site, repeating
 * every waitingTime seconds while it succeeds. The first failure shows objectPanel and stops the
 * checks. If the game panel is open at that point, it also calls SoundManager.DirectCallExit.
 * AccessObjectPanel does the same without sending a request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class InternetCheck : MonoBehaviour
{
    public static InternetCheck Instance;
    public GameObject objectPanel;
    public GameObject Game_objectPanel;
    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
        CheckInternetConnections();
    }
    public bool CheckInternetConnections()
    {
        StartCoroutine(CheckInternetConnectionCoroutine());
        // Returns true at once, because the result arrives later through the coroutine; the return
        // value says nothing about the connection.
        return true;
    }

    private IEnumerator CheckInternetConnectionCoroutine()
    {
        using UnityWebRequest www = new UnityWebRequest("http://www.google.com");
        www.timeout = 3;
        yield return www.SendWebRequest();
        if (www.result == UnityWebRequest.Result.Success)
        {
                yield return new WaitForSeconds(waitingTime);
                // Each success starts a fresh coroutine. A failure starts none, so checking stops
                // until CheckInternetConnections is called again.
                StartCoroutine(CheckInternetConnectionCoroutine());
            Debug.Log("Internet connection available");
        }
        else
        {
            objectPanel.SetActive(true);
            if (Game_objectPanel.activeSelf)
            {
                SoundManager.instance.DirectCallExit();
            }
            Debug.Log("No internet connection");
        }
    }
    private float waitingTime = 2f; // Waiting time between internet checks

    public void AccessObjectPanel()
    {
        objectPanel.SetActive(true);
        if (Game_objectPanel.activeSelf)
        {
            SoundManager.instance.DirectCallExit();
        }
        Debug.Log("No internet connection");
    }
}
