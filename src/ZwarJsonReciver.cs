/*
 * Downloads two JSON documents when the object starts and passes each response body to subscribers
 * of a static event. A failed request logs its error instead. Test is attached to both events
 * before either download begins.
 */
using System.Collections;
using UnityEngine;

public class ZwarJsonReciver : MonoBehaviour {

    public string url;
    public static event OnWebServiceSuccess riffleDBEvent;
    public static event OnWebServiceSuccess testEventForDemo;

    // Start is called before the first frame update
    void Start() {
        Debug.LogError(gameObject.name);
        // Subscriptions come before the coroutines start because raising an event with no handlers
        // throws a NullReferenceException.
        riffleDBEvent += Test;
        testEventForDemo += Test;
        StartCoroutine(riffleValuesFromWeb());
        StartCoroutine(JsonFetchCall());
    }

    private void Test(string msg) {
        Debug.Log("Event test" + msg);
    }

    IEnumerator riffleValuesFromWeb() {
        using (WWW www = new WWW("http://rifle-store.example/uploads/RifleGunsDB.json")) {
            yield return www;
            if (string.IsNullOrEmpty(www.error)) {
                riffleDBEvent(www.text);
            } else {
                Debug.LogError(www.error);
            }
        }
    }

    IEnumerator JsonFetchCall() {
        using (WWW www = new WWW("https://jsonplaceholder.typicode.com/posts/1")) {
            yield return www;
            if (string.IsNullOrEmpty(www.error)) {
                testEventForDemo(www.text);
            } else {
                Debug.LogError(www.error);
            }
        }
    }

    public delegate void OnWebServiceSuccess(string msg);
}
