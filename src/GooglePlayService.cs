/*
 * Signs in to Google Play Games at launch, and the object persists across scene loads. After a
 * successful sign-in it waits 2 seconds, then NextScene loads "Main" if the player is still
 * authenticated, or quits after 3 seconds if not. Progress and errors are appended to stateText.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayService : MonoBehaviour {
    private Action<bool> signInCallback;
    public Text stateText;
    public GameObject InternetCheck;



    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();
        // PlayGamesPlatform 생성
        PlayGamesPlatform.InitializeInstance(config);
        // 로그 출력                                                            
        PlayGamesPlatform.DebugLogEnabled = true;
        // call PlayGamesPlatform.Activate() 
        PlayGamesPlatform.Activate();

        // The callback runs when Authenticate finishes. Failure only prints a message, and success
        // schedules NextScene by name through Invoke.
        signInCallback = (success) => {
            if (success) {
                stateText.text += "SignIn Success.\n";
                Invoke("NextScene", 2f); //2초 후 씬을 불러옵니다.
            }
            else {
                stateText.text += "SignIn Fail.\n Please, Checked Internet and Restart Application\n";
            }
        };

        SignIn();
    }

    //로그인 메소드
    public void SignIn() {
        // Does nothing when already signed in, so repeated calls do not restart authentication.
        if (!PlayGamesPlatform.Instance.IsAuthenticated()) {
            PlayGamesPlatform.Instance.Authenticate(signInCallback);
            // Reads the id token right after starting Authenticate, not inside the callback.
            stateText.text += ((PlayGamesLocalUser)Social.localUser).GetIdToken()+"\n";
        }
    }

    public void SignOut() {
        if (PlayGamesPlatform.Instance.IsAuthenticated()) {
            stateText.text += "Bye~!\n";
            PlayGamesPlatform.Instance.SignOut();
        }
    }

    public void NextScene() {
        //인터넷과 로그인이 연결 되면 씬 불러오기
        if (PlayGamesPlatform.Instance.IsAuthenticated()) {
            // Tells InternetCheck to reset through the GOReset message before the scene changes.
            InternetCheck.SendMessage("GOReset");
            stateText.text += "Now loading...\n";
            SceneManager.LoadScene("Main");
        }else {
            stateText.text += "SignIn Fail. Please, Checked Internet and Restart Application\n";
            StartCoroutine(quitGame());
        }
    }

    /// <summary>
    /// Waits 3 seconds so the failure message can be read before the app quits.
    /// </summary>
    private System.Collections.IEnumerator quitGame() {
        yield return new WaitForSeconds(3f);
        Application.Quit();
    }
}
