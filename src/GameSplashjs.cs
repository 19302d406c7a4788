using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameSplashjs : MonoBehaviour
{

    public virtual void Start()
    {

        GS.InitiateCustomerMove();

        StartCoroutine(SplashMe());
        
        }

    public virtual IEnumerator SplashMe()
    {
        bool Yes = true;

        int count = 0;

        while (count < 5)
        {
            yield return new WaitForSeconds(0.1f);
            count++;
        }

        while (count < 30)
        {
            yield return new WaitForSeconds(0.1f);
            count++;
        }
        if (PlayerPrefs.HasKey("qualityme") == Yes)
        {
            int DT = PlayerPrefs.GetInt("playset", 1800);
            if (DT >= 1800)
            {
                Application.LoadLevel("GameWon");
            }
            else
            {
           
               Application.LoadLevel("GameMenu");
            }
           
            yield break;

        }

        if (PlayerPrefs.HasKey("playset") == Yes)
            PlayerPrefs.SetInt("playset", 1800);

        PlayerPrefs.SetInt("playset", 0);

        PlayerPrefs.SetInt("qualityme", 1);
       
        Application.LoadLevel("GameMenu");

        yield break;

    }

}
