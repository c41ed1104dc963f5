/*
 * Shows a server-chosen question once. On Start it reads which_Question from PlayFabLogin. When
 * that id is nonzero and differs from the id stored under WhichQuestion, it stores the new id,
 * shows the overlay and activates the matching question object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MilyonlukSoru_Dıs : MonoBehaviour
{
    public GameObject transparent_obj;

    public List<GameObject> soru_GameObjects = new List<GameObject>();

    public void Start()
    {
        check();
    }

    public void check()
    {

        // Zero means there is no question to show.
        int whichQuestionId_Playfabdan_gelen = SingletonComponent<PlayFabLogin>.Instance.which_Question;

        if (PlayerPrefs.HasKey("WhichQuestion"))
        {

            int whichQuestionId = PlayerPrefs.GetInt("WhichQuestion");


            if (whichQuestionId_Playfabdan_gelen != whichQuestionId && whichQuestionId_Playfabdan_gelen != 0)
            {

                PlayerPrefs.SetInt("WhichQuestion", whichQuestionId_Playfabdan_gelen);

                transparent_obj.SetActive(true);

                // Ids are 1-based: id 1 opens soru_GameObjects[0], so the list needs at least as
                // many entries as the highest id.
                soru_GameObjects[whichQuestionId_Playfabdan_gelen - 1].SetActive(true);
            }


        }
        else
        {
            Debug.Log("WhichQuestion PlayerPrefs Yok");

            if (whichQuestionId_Playfabdan_gelen != 0)
            {
                Debug.Log("WhichQuestion_Playfab 0 Değil");

                PlayerPrefs.SetInt("WhichQuestion", whichQuestionId_Playfabdan_gelen);

                transparent_obj.SetActive(true);

                soru_GameObjects[whichQuestionId_Playfabdan_gelen - 1].SetActive(true);
            }
        }
    }
}
