using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controls the four answer options in the game scene: builds them from the wrong answers plus the
/// correct one, shuffles them, and routes a click to the correct or wrong answer path.
/// </summary>
public class LetterLoader : MonoBehaviour {
    public TimeControl timeControl_Reference;  // *-*-**-*-*-*-*-* 
                                               // bu script Gameplay sahnesinde kullanılan şıkların kontrollerini yapan Ana Script'tir.
                                               // *-*-**-*-*-*-*-*
                                               // string answer ile checkAnswer() metodunda yollanan cevap değerini kontrol ederek doğru seçimi gerçekleştirir.
    public VerticalLayoutGroup grid;

    public string answer;       // answer olarak soru ile eşleşmiş olan doğru cevap string'ini temsil eder.
    public string otherLetters;
    public List<LetterUI> letterUIList = new List<LetterUI>();  // bu list önemli bir işleve sahip. letterUI scriptine ulaşmayı sağlar ve içindeki fonksiyonları çalıştırabiliriz.
    public List<OtherAnswers> otherAnswers = new List<OtherAnswers>();

    public string[] array;
    public List<GameObject> liarGameObjects = new List<GameObject>();  // doğru cevaba değil yalancı cevaplara ulaşır.
    public GameObject correctAnswerObj;  // doğru cevabı tutan objedir.

    public GameObject congratsScene;

    public GameObject videoİzleDevamEt;

    public CongratsPopUp congratsPopUp_Reference;

    public GameObject white_Transparent;

    public List<string> letterList = new List<string>();

    public List<string> ABCD = new List<string> { "A :", "B :", "C :", "D :" };

    /// <summary>
    /// Expects exactly three wrong answers in otherAnswers, because the shuffle and the ABCD labels
    /// assume four options. Fewer entries make the shuffle read past the end of the list, and more
    /// leave labels missing.
    /// </summary>
    public void RefreshLetters() {

        // *-*-**-*-*-*-*-* 
        // otherAnswers ile yanlış cevaplar çekilip letterList isimli listeye eklenir.
        // hemen alt satırda da gözükeceği gibi letterList listesine doğru cevap da eklenir.
        // *-*-**-*-*-*-*-*
        for (int i = 0; i < otherAnswers.Count; i++) {
            Debug.LogError(otherAnswers[i].wrongAnswer);
            letterList.Add(otherAnswers[i].wrongAnswer);

        }
        // The correct answer is added last, so before the shuffle it always sits at index 3.
        letterList.Add(answer);

        // *-*-**-*-*-*-*-* 
        // döngü ile şıklar karıştırılır. karıştırılmasaydı doğru cevap hep aynı şıkta olurdu.
        // *-*-**-*-*-*-*-* 
        for (int i = 0; i < 4; i++) {

            string temp = letterList[i];

            // The upper bound of Random.Range for ints is exclusive, so randomIndex falls in i..3.
            // Swapping only with the current or a later slot gives an even shuffle; at i = 3 the
            // only choice is 3, so the last step never moves anything.
            int randomIndex = UnityEngine.Random.Range(i, 4);

            letterList[i] = letterList[randomIndex];

            letterList[randomIndex] = temp;
        }

        for (int i = 0; i < letterList.Count; i++) {
            CreateLetter(grid.transform, letterList[i], ABCD[i]);

        }
    }

    /// <summary>
    /// Resets all per-question state so RefreshLetters can run again. Without clearing letterList,
    /// the next question would append to the old entries and index 0..3 would still shuffle the old
    /// ones.
    /// </summary>
    public void Delete_AllChild() {

        white_Transparent.SetActive(false);
        // *-*-**-*-*-*-*-* 
        // grid isimli parent objesinin altına otomatik olarak child gelmektedir. child gelme işlemi CreateLetter() foksiyonunda gerçekleşmektedir. 
        // foreach gridin altındaki tüm childları sırayla tarar ve destroy eder.
        // *-*-**-*-*-*-*-*

        foreach (Transform child in grid.transform) {
            // Destroy takes effect at the end of the frame, so the children are still counted
            // under grid until then.
            Destroy(child.gameObject);
        }
        letterList.RemoveRange(0, letterList.Count);
        letterUIList.RemoveRange(0, letterUIList.Count);
        otherAnswers = new List<OtherAnswers>();  // the list belongs to the question, which may be served again.
        liarGameObjects.RemoveRange(0, liarGameObjects.Count);  // yalancı cevaplar silindi.
        correctAnswerObj = null;  // doğru cevap sıfırlandı.
        answer = null;
    }

    /// <summary>
    /// Options are sorted by comparing their text with answer. A wrong answer with the same text as
    /// the correct one also ends up as correctAnswerObj, and the last one created wins.
    /// </summary>
    private void CreateLetter(Transform parent, string letter, string ABCD) {

        // *-*-**-*-*-*-*-* 
        // instantiate bir objeyi clone objedir. objeyi çoğaltıyoruz.
        // şık template Resources yoluyla Grid isimli objenin altına geliyor.
        // *-*-**-*-*-*-*-* 
        var thisLetter = Instantiate(Resources.Load<GameObject>("Prefabs/Şık_Prefab"));

        thisLetter.transform.parent = parent; // grid objesinin altına geldi.
        thisLetter.transform.localScale = new Vector3(1, 1, 1); // ölçeğini bir yaptık.

        thisLetter.transform.DORotate(new Vector3(180, 0, 0), 0.5f);  // x ekseninde 180 derece döndürüyoruz.

        if (letter != answer) {
            liarGameObjects.Add(thisLetter);  // şık doğru cevaba eşit değilse yalancı cevaplara add et.
        }
        else {
            correctAnswerObj = thisLetter;  // doğru cevap olan şıkkı doğru cevap objesine at
        }

        var letterUI = thisLetter.GetComponent<LetterUI>();
        letterUI.letter.text = letter;
        letterUI.ABCD_Text.text = ABCD;

        letterUIList.Add(letterUI);
    }

    // 2 yanlış şıkkın butonunu kapatıp text'ini siler.
    public void RemoveChildOfGrids() {

        for (int i = 0; i < 2; i++) {

            liarGameObjects[i].GetComponent<Button>().interactable = false;
            liarGameObjects[i].GetComponent<LetterUI>().letter.text = " ";
            // RemoveAt shifts the later items down, so the second pass works on the list's former
            // third entry. With three liars this disables the entries at original index 0 and 2,
            // and the list keeps one.
            liarGameObjects.RemoveAt(i);

        }


    }

    /// <summary>
    /// The two-second wait lets the green sprite and the sound play before the options are
    /// destroyed and the congrats screen opens.
    /// </summary>
    public IEnumerator correctAnswer() {
        correctAnswerObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("NEW/dogru cevap butonu");
        SingletonComponent<Audio_DontDestroy>.Instance.trueCevap_.Play();

        Fabric.Answers.Answers.LogCustom("Doğru Cevap!");

        Debug.LogError("DOĞRU CEVAP!");

        yield return new WaitForSeconds(2f);

        SingletonComponent<QuestionManager>.Instance.IncreaseActiveQuestionID();

        // A correct answer uses up any unused second-chance key, so it does not carry over to the
        // next question.
        PlayerPrefs.DeleteKey("2Answer");  // cevap doğru ise key silinir.
        Delete_AllChild();

        congratsScene.SetActive(true);

        if (SingletonComponent<GameManager>.Instance.gameType == 0) {
            if (!SingletonComponent<GameManager>.Instance.cekildi_boolean) {
                congratsPopUp_Reference.goNewQuestion_Method();
            }
            else { // çekildi boolean ise

                congratsPopUp_Reference.when_Finish_All_Run(congratsPopUp_Reference.barajMoney, SingletonComponent<GameManager>.Instance.cekildi_Kazanılan_Para);
            }
        }
        else {
            congratsPopUp_Reference.MUltiplayer_goNewQuestion_Method();

        }


    }

    // LetterUI scripti içinden çağrılır.
    // bu fonksiyonu tüm şıklara veriyoruz.
    // eğer ki doğru seçersek correctAnswer() çalışır.
    // yanlış cevap ise forWrongAnswer_IFVIDEOUSED() veya forWrongAnswer_IFVIDEO_NOTUSED()'a gidiyor.
    public void checkAnswer(string answerClicked, GameObject gObj) {

        white_Transparent.SetActive(true);

        timeControl_Reference.freeze = true;

        // *-*-**-*-*-*-*-* 
        // önceden 2Answer diye key varsa yanlış cevapta onu siliyoruz ve bir hak daha veriyoruz.
        // *-*-**-*-*-*-*-* 
        if (answerClicked == answer) {
            StartCoroutine(correctAnswer());  // doğru cevap fonksiyonu.
        }
        else {
            // With the second-chance key set, a wrong pick only marks that option red and lifts
            // the overlay. The question stays open, the key is consumed, and the timer runs on.
            if (PlayerPrefs.HasKey("2Answer")) {
                gObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("NEW/yanlis cevap butonu");
                PlayerPrefs.DeleteKey("2Answer");
                white_Transparent.SetActive(false);
                timeControl_Reference.freeze = false;
            }
            else {  // eğer ilk yanlış cevap ise:

                // The question ID moves forward even on a wrong answer, so a continue after the
                // video shows the next question rather than this one.
                SingletonComponent<QuestionManager>.Instance.IncreaseActiveQuestionID();

                gObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("NEW/yanlis cevap butonu");
                correctAnswerObj.GetComponent<Image>().sprite = Resources.Load<Sprite>("NEW/dogru cevap butonu");

                // internetin kesilmesi veya videoyu izleyerek gelip yanlış cevap girmesi durumlarında olan 2 if algoritması.
                if (PlayerPrefs.HasKey("videoAndGo") && congratsPopUp_Reference.questionId != 0) {

                    PlayerPrefs.SetInt("wrongAnswer", 1);
                    PlayerPrefs.Save();//Playerprefsleri kaydedelim.

                    Debug.LogError("YANLIŞ CEVAP!");
                    Invoke("forWrongAnswer_IFVIDEOUSED", 1f);

                }
                else if (Application.internetReachability == NetworkReachability.NotReachable) {

                    Invoke("forWrongAnswer_IFVIDEOUSED", 1f);
                }

                else {
                    PlayerPrefs.SetInt("videoAndGo", 1);
                    PlayerPrefs.Save();//Playerprefsleri kaydedelim.

                    // Invoke looks the method up by name, so renaming
                    // forWrongAnswer_IFVIDEO_NOTUSED breaks this call without a compile error.
                    Invoke("forWrongAnswer_IFVIDEO_NOTUSED", 1f);
                    Debug.LogError("YANLIŞ CEVAP!");
                }




            }
        }




    }

    /// <summary>
    /// Ends the run after a wrong answer: the congrats screen shows the safe amount (barajMoney),
    /// or the withdrawn amount if the player pulled out. The options are cleared afterward.
    /// </summary>
    public void forWrongAnswer_IFVIDEOUSED() {


        if (Application.internetReachability != NetworkReachability.NotReachable) {
            Fabric.Answers.Answers.LogCustom("Video İzleyerek Gelinen Soru : " + congratsPopUp_Reference.questionId);
        }


        SingletonComponent<Audio_DontDestroy>.Instance.yanlisCevap_.Play();

        congratsScene.SetActive(true);

        if (SingletonComponent<GameManager>.Instance.gameType == 0) {
            if (!SingletonComponent<GameManager>.Instance.cekildi_boolean) {// bu şart doğru ise cekildi = false dir.

                congratsPopUp_Reference.when_Finish_All_Run(congratsPopUp_Reference.barajMoney, " ");

            }
            else {
                congratsPopUp_Reference.when_Finish_All_Run(congratsPopUp_Reference.barajMoney, SingletonComponent<GameManager>.Instance.cekildi_Kazanılan_Para);
            }
        }
        else {
            congratsPopUp_Reference.Multiplayer_when_Finish_All_Run();
        }

        Delete_AllChild();
    }

    /// <summary>
    /// First wrong answer while online. Single-player games and two-player games open the
    /// watch-video-and-continue window, unless the player had already withdrawn.
    /// </summary>
    public void forWrongAnswer_IFVIDEO_NOTUSED() {

        if (Application.internetReachability != NetworkReachability.NotReachable) {
            Fabric.Answers.Answers.LogCustom("YANILAN SORU : " + congratsPopUp_Reference.questionId);
        }


        SingletonComponent<Audio_DontDestroy>.Instance.yanlisCevap_.Play();


        if (SingletonComponent<GameManager>.Instance.gameType == 0) {
            if (!SingletonComponent<GameManager>.Instance.cekildi_boolean) {// bu şart doğru ise cekildi = false dir.

                Delete_AllChild();

                videoİzleDevamEt.SetActive(true);  //video izleyip devam etme penceresini aç.
            }
            else {
                congratsScene.SetActive(true);

                congratsPopUp_Reference.when_Finish_All_Run(congratsPopUp_Reference.barajMoney, SingletonComponent<GameManager>.Instance.cekildi_Kazanılan_Para);
            }
        }
        else {

            // 2-Kişilik Oyun
            Delete_AllChild();

            videoİzleDevamEt.SetActive(true);  //video izleyip devam etme penceresini aç.
        }

    }

    // "Video İzle": izlenen videodan sonra aynı basamakta sıradaki soru gelir.
    public void videoİzle() {
        SingletonComponent<AdManager>.Instance.showAdd(videoİzleDevamEtMethod);
    }

    public void videoİzleDevamEtMethod(bool result) {
        if (result) {
            videoİzleDevamEt.SetActive(false);
            timeControl_Reference.secondInt = 30;
            timeControl_Reference.sure_Azalan_Image.fillAmount = 0f;
            // The question id already moved on at the wrong answer.
            congratsPopUp_Reference.questionUI_Reference.refresh_Question();
        }
        else {
            videoİzleme();
        }
    }

    // "İzleme": video izlenmeden oyun biter.
    public void videoİzleme() {
        videoİzleDevamEt.SetActive(false);
        forWrongAnswer_IFVIDEOUSED();
    }

}
