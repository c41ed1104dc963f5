// The game's scenes and its option prefab, built in code as their scene files would hold them:
// objects, components, field references, first texts, inactive popups and each button's onClick.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's object tree in code and registers the builders by scene or resource name, so
/// loading a scene runs its builder; Register must run before the first LoadScene, as Host.Boot
/// does. Small helpers make a named object under a parent, add one component, a text, or a button
/// whose caption is a child Text, which lets the host find buttons by label and print texts in
/// hierarchy order. Objects made with active false, and everything under them, are neither printed
/// nor clickable until game code activates them. Each builder creates the objects, then stores them
/// in the components' public fields and binds the button listeners.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Host.Boot loads "Loading" and then steps frames until the current scene is "MainScene",
        // for up to 60 s of game time, so both names must stay as registered here.
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene("MainScene", MainMenu);
        Engine.RegisterScene("Multiplayer_Loading", MultiplayerLoading);
        Engine.RegisterScene("GameScene", Game);
        Engine.RegisterPrefab("Prefabs/Şık_Prefab", Option);
    }

    /// <summary>
    /// The parent is set before SetActive, so an object made inactive here hides its whole subtree
    /// from the host, whose listing and button search stop at any inactive object.
    /// </summary>
    private static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    private static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    private static Text Label(string name, string text, Transform parent, bool active = true)
    {
        var label = Add<Text>(name, parent, active);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The caption is a child named "Text" holding the same string as the object's name, so
    /// FindButton matches the button by either one; the Image gives ImageOf something to return. A
    /// null onClick leaves the button without a listener until the caller adds one.
    /// </summary>
    private static Button Btn(string label, Transform parent, Action onClick, bool active = true)
    {
        var go = Obj(label, parent, active);
        go.AddComponent<Image>();
        var button = go.AddComponent<Button>();
        Label("Text", label, go.transform);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    private static Image ImageOf(Button button) => button.gameObject.GetComponent<Image>();

    /// <summary>
    /// Shared by the main menu and the room picker: a CoinUI object whose child Text, named
    /// "Altın", starts at "0".
    /// </summary>
    private static void Coins(Transform parent)
    {
        var coinUI = Add<CoinUI>("CoinUI", parent);
        coinUI.coinText = Label("Altın", "0", coinUI.transform);
    }

    /// <summary>Boot scene: LoadingScript, the sounds and every manager, disabled until LoadingScript turns it on.</summary>
    private static void Loading()
    {
        Label("Yükleniyor", "Yükleniyor...", null);
        Add<LoadingScript>("LoadingScript");
        var audio = Add<Audio_DontDestroy>("Audio_DontDestroy");
        // All five sources sit on the one Audio_DontDestroy object, which its Awake keeps across
        // scene loads, so these references outlive the boot scene.
        audio.loadingPage_ = audio.gameObject.AddComponent<AudioSource>();
        audio.sureSesi_ = audio.gameObject.AddComponent<AudioSource>();
        audio.newQuestion_ = audio.gameObject.AddComponent<AudioSource>();
        audio.trueCevap_ = audio.gameObject.AddComponent<AudioSource>();
        audio.yanlisCevap_ = audio.gameObject.AddComponent<AudioSource>();
        Add<AdManager>("AdManager").enabled = false;
        Add<QuestionManager>("QuestionManager").enabled = false;
        Add<PlayFabLogin>("PlayFabLogin").enabled = false;
        Add<GameManager>("GameManager").enabled = false;
        Add<CoinManager>("CoinManager").enabled = false;
        Add<FacebookActiveAppScript>("FacebookActiveAppScript").enabled = false;
        Add<OneSignalScript>("OneSignalScript").enabled = false;
        Add<Multiplayer_Manager>("Multiplayer_Manager").enabled = false;
    }

    private static void MainMenu()
    {
        var canvas = Obj("Canvas").transform;
        var main = Add<MainScene>("MainScene", canvas);
        Coins(canvas);

        var fb = Add<FBLogin>("FBLogin", canvas);
        fb.profilPhoto = Add<Image>("Profil Foto", canvas);
        fb.nickName_Text = Label("Kullanıcı Adı", "", canvas);
        Btn("Oyna", canvas, main.play);
        // The Multiplayer_Cokyakında component is made on its own object here only to supply the
        // handler of the 2 Kişilik button.
        Btn("2 Kişilik", canvas, Add<Multiplayer_Cokyakında>("Multiplayer", canvas).open);
        Btn("Facebook", canvas, fb.open_PopUp);
        // Starts inactive, so its message and both buttons are neither printed nor clickable until
        // fb_PopUp is activated.
        fb.fb_PopUp = Obj("Facebook PopUp", canvas, false);
        Label("Mesaj", "Facebook ile bağlan, arkadaşlarınla yarış!", fb.fb_PopUp.transform);
        Btn("Facebook ile Bağlan", fb.fb_PopUp.transform, fb.FB_Login);
        Btn("Kapat", fb.fb_PopUp.transform, fb.clos_PopUp);
        // The welcome popup is nested inside the Facebook popup, so the host shows it only while
        // both it and fb_PopUp are active.
        fb.fb_PopUp_2 = Obj("Hoş Geldin PopUp", fb.fb_PopUp.transform, false);
        Label("Mesaj", "Hoş geldin!", fb.fb_PopUp_2.transform);
        fb.profilPhoto_2 = Add<Image>("Profil Foto", fb.fb_PopUp_2.transform);
        fb.nickName_Text_2 = Label("Kullanıcı Adı", "", fb.fb_PopUp_2.transform);
        Btn("Tamam", fb.fb_PopUp_2.transform, fb.closeAll);

        var openShop = Add<OpenShop>("OpenShop", canvas);
        Btn("Mağaza", canvas, openShop.open_Shop);
        // The shop panel starts inactive and is handed to OpenShop as shopImage.
        var shop = Add<ShopUI>("Mağaza Paneli", canvas, false);
        openShop.shopImage = shop.gameObject;
        int[] coins = { 1000, 5000, 15000 };
        string[] prices = { "4,99 ₺", "19,99 ₺", "49,99 ₺" };
        // For i = 0 the button is "Paket 1" with id 1, 1000 coins and price "4,99 ₺"; both values
        // also become child texts, so the host prints [Paket 1 1000 Altın 4,99 ₺], and "click 1000
        // Altın" finds the same button.
        for (int i = 0; i < 3; i++)
        {
            // No handler yet because ShopButtonUI is added only after the button exists;
            // purchaseButton becomes the listener at the end of the loop, once the package fields
            // are set.
            var button = Btn("Paket " + (i + 1), shop.transform, null);
            var package = button.gameObject.AddComponent<ShopButtonUI>();
            package.id = i + 1;
            package.coinCount = coins[i];
            package.price = prices[i];
            package.shopText = Label("Altın", coins[i] + " Altın", button.transform);
            package.purchaseText = Label("Fiyat", prices[i], button.transform);
            button.onClick.AddListener(package.purchaseButton);
        }

        var rate = Add<RateUs>("RateUs", canvas, false);
        // The panel object is stored twice: MainScene reaches the rate-us panel through
        // rateUs_gObj, and RateUs refers to its own object through thisGameObj.
        main.rateUs_gObj = rate.thisGameObj = rate.gameObject;
        Label("Mesaj", "Oyunu beğendin mi? Bize puan ver!", rate.transform);
        var stars = new GameObject[5];
        // Five star labels start inactive and go to star1 to star5 in order.
        for (int i = 0; i < 5; i++) stars[i] = Label("Yıldız " + (i + 1), "★", rate.transform, false).gameObject;
        rate.star1 = stars[0]; rate.star2 = stars[1]; rate.star3 = stars[2]; rate.star4 = stars[3]; rate.star5 = stars[4];
        Btn("Puan Ver", rate.transform, rate.rate);
        // Sonra starts inactive, so only Puan Ver is clickable when the panel is first activated.
        rate.noButton = Btn("Sonra", rate.transform, rate.later, false).gameObject;

        var bonus = Add<MilyonlukSoru_Dıs>("MilyonlukSoru_Dıs", canvas);
        bonus.transparent_obj = Add<Image>("Transparent", bonus.transform, false).gameObject;
        var soru = Add<MilyonlukSoru>("Milyonluk Soru 1", bonus.transform, false);
        bonus.soru_GameObjects.Add(soru.gameObject);
        // thisGameObj is the outer MilyonlukSoru_Dıs object, not the question object itself.
        soru.thisGameObj = bonus.gameObject;
        Label("Soru", "Milyonluk Soru: Dünyanın en uzun nehri hangisidir?", soru.transform);
        // Each answer field holds the button's Image rather than the Button; Nil is the only
        // option wired to trueAnswer_Click.
        soru.wrongAnswer_1 = ImageOf(Btn("Amazon", soru.transform, soru.wrongAnswer_Click_1));
        soru.trueAnswer_Image = ImageOf(Btn("Nil", soru.transform, soru.trueAnswer_Click));
        soru.wrongAnswer_2 = ImageOf(Btn("Yangtze", soru.transform, soru.wrongAnswer_Click_2));
        soru.wrongAnswer_3 = ImageOf(Btn("Mississippi", soru.transform, soru.wrongAnswer_Click_3));
        soru.true_PopUp = Obj("Doğru PopUp", soru.transform, false);
        Label("Mesaj", "Tebrikler, doğru cevap!", soru.true_PopUp.transform);
        Btn("Devam", soru.true_PopUp.transform, soru.popUp_OK_Button);
        soru.false_PopUp = Obj("Yanlış PopUp", soru.transform, false);
        Label("Mesaj", "Maalesef yanlış cevap!", soru.false_PopUp.transform);
        // Both popups carry a Devam button with the same handler; FindButton takes the first
        // active match in hierarchy order, so the click reaches whichever popup is shown, the
        // Doğru one if both are.
        Btn("Devam", soru.false_PopUp.transform, soru.popUp_OK_Button);
    }

    private static void MultiplayerLoading()
    {
        var canvas = Obj("Canvas").transform;
        var rooms = Add<Mulltiplayer_Rooms>("Rooms", canvas);
        Label("Başlık", "Oda seç", canvas);
        // enter and needed line up by index with rooms 1 to 4, so Oda 2 calls room_2 and shows
        // "1.000 Altın".
        Action[] enter = { rooms.room_1, rooms.room_2, rooms.room_3, rooms.room_4 };
        string[] needed = { "500", "1.000", "2.000", "5.000" };
        // The requirement label is added inside the button, so it joins the caption and the host
        // prints [Oda 1 500 Altın].
        for (int i = 0; i < 4; i++) Label("Gerekli", needed[i] + " Altın", Btn("Oda " + (i + 1), canvas, enter[i]).transform);
        Coins(canvas);

        var page = Add<Multiplayer_LoadingPage>("Loading_Page", canvas, false);
        rooms.Loading_Page = page.gameObject;
        page.myPhoto = Add<Image>("Benim Foto", page.transform);
        page.myPhoto.transform.position = new Vector3(-200, 0, 0);
        page.myName = Label("Benim Adım", "Misafir Kullanıcı", page.transform);
        page.altınframe_My = Obj("Altın Çerçeve Ben", page.transform);
        page.enemyPhoto = Add<Image>("Rakip Foto", page.transform);
        page.enemyPhoto.transform.position = new Vector3(200, 0, 0);
        page.enemyName = Label("Rakip Adı", "?", page.transform);
        page.altınframe_Enemy = Obj("Altın Çerçeve Rakip", page.transform);
        Btn("Rakip Ara", page.transform, page.searching_Enemy);
        // Find_Enemy is added to the page object itself, so its Hızlı Oyun button is hidden and
        // shown with the page.
        Btn("Hızlı Oyun", page.transform, page.gameObject.AddComponent<Find_Enemy>().go_Game);
    }

    private static void Game()
    {
        var canvas = Obj("Canvas").transform;
        var questionUI = Add<QuestionUI>("QuestionUI", canvas);
        var letters = Add<LetterLoader>("LetterLoader", canvas);
        var change = Add<ChangeQuestion>("ChangeQuestion", canvas);
        var likes = Add<Like_Unlike>("Like_Unlike", canvas);
        var money = Label("Para", "500 ₺", canvas);
        var withdraw = Label("Çekil Para", "0 ₺", canvas);
        var timer = Add<TimeControl>("Süre", canvas);
        // The timer shows as a filled Image starting at 0; TimeControl adds deltaTime/30 each
        // unfrozen frame, so after 15 s the host prints "süre dolumu %50".
        timer.sure_Azalan_Image = timer.gameObject.AddComponent<Image>();
        timer.sure_Azalan_Image.type = Image.Type.Filled;
        timer.sure_Azalan_Image.fillAmount = 0;
        timer.letterLoader_Reference = letters;
        var emojis = Add<EmojiLoader>("EmojiLoader", canvas);
        emojis.questionText = Label("Soru", "", emojis.transform);
        letters.grid = Add<VerticalLayoutGroup>("Grid", canvas);
        // Çift Cevap starts non-interactable, so FindButton skips it and the host prints it with
        // "(kapalı)"; its listener, like Çekil's, is added below once CongratsPopUp exists.
        var ciftCevap = Btn("Çift Cevap", canvas, null);
        ciftCevap.interactable = false;
        var cekil = Btn("Çekil", canvas, null);

        Btn("Yarı Yarıya", canvas, letters.RemoveChildOfGrids);
        Btn("Soru Değiştir", canvas, change.openPopUp_ChangeQuestion);
        likes.like = Btn("Beğen", canvas, likes.like_Run);
        likes.unlike = Btn("Beğenme", canvas, likes.unlike_Run);
        // The black cover and the thank-you text start inactive with alpha 0; the host prints a
        // Text by its content and enabled flag, not its colour, so the thank-you line is listed as
        // soon as it is active.
        likes.bg_Transparent_Image = Add<Image>("Siyah Perde", canvas, false);
        likes.bg_Transparent_Image.color = new Color(0, 0, 0, 0);
        likes.bg_Transparent = likes.bg_Transparent_Image.gameObject;
        likes.yazi_Image = Label("Teşekkür", "Geri bildirimin için teşekkürler!", canvas, false);
        likes.yazi_Image.color = new Color(1, 1, 1, 0);
        likes.yazi = likes.yazi_Image.gameObject;

        change.changeQuestion_popUp = Obj("Soru Değiştir PopUp", canvas, false);
        Label("Mesaj", "Video izleyip soruyu değiştirmek ister misin?", change.changeQuestion_popUp.transform);
        Btn("Evet", change.changeQuestion_popUp.transform, change.yes_ChangeQuestion);
        Btn("Hayır", change.changeQuestion_popUp.transform, change.closePopUp_ChangeQuestion);

        letters.white_Transparent = Add<Image>("Beyaz Perde", canvas, false).gameObject;
        letters.videoİzleDevamEt = Obj("Video PopUp", canvas, false);
        Label("Mesaj", "Yanlış cevap! Video izleyip devam etmek ister misin?", letters.videoİzleDevamEt.transform);
        Btn("Video İzle", letters.videoİzleDevamEt.transform, letters.videoİzle);
        Btn("İzleme", letters.videoİzleDevamEt.transform, letters.videoİzleme);

        // The congrats object: the prize between questions, the end popups of both modes.
        var congrats = Add<CongratsPopUp>("CongratsPopUp", canvas, false);
        var c = congrats.transform;
        congrats.moneyText_GameScreen = money;
        congrats.cekil_text_Para = withdraw;
        congrats.ciftCevapButton = ciftCevap;
        ciftCevap.onClick.AddListener(congrats.ciftCevap);
        cekil.onClick.AddListener(congrats.cekil);
        congrats.like = likes.like;
        congrats.unlike = likes.unlike;
        congrats.like_Obj = likes.like.gameObject;
        congrats.unlike_Obj = likes.unlike.gameObject;
        // CongratsPopUp's thisObj and LetterLoader's congratsScene are the same inactive object.
        congrats.thisObj = letters.congratsScene = congrats.gameObject;
        congrats.myAvatar_OdulEkranı = Add<Image>("Avatar", c);
        congrats.ödülText_Congrats = Label("Ödül", "", c);
        // Twelve inactive mascot labels in list order, so mascot_List[0] is "Maskot 1".
        for (int i = 1; i <= 12; i++) congrats.mascot_List.Add(Label("Maskot " + i, "(" + i + ". basamak maskotu)", c, false).gameObject);
        congrats.cash_Rain = Label("Para Yağmuru", "(para yağmuru)", c, false).gameObject;
        congrats.confetti = Label("Konfeti", "(konfeti)", c, false).gameObject;
        // The end popup is a child of the inactive congrats object, so it shows only while both
        // are active.
        congrats.congratsPopUp_2 = Obj("Bitiş PopUp", c, false);
        var end = congrats.congratsPopUp_2.transform;
        congrats.odul_Text = Label("Ödül", "", end);
        congrats.motivasyon_Texti = Label("Motivasyon", "", end);
        congrats.mascot1 = Label("mascot1", "(mutlu maskot 1)", end, false).gameObject;
        congrats.mascot2 = Label("mascot2", "(mutlu maskot 2)", end, false).gameObject;
        congrats.mascot3 = Label("mascot3", "(mutlu maskot 3)", end, false).gameObject;
        congrats.mascot4 = Label("mascot4", "(mutlu maskot 4)", end, false).gameObject;
        congrats.Uzgunmascot1 = Label("Uzgunmascot1", "(üzgün maskot 1)", end, false).gameObject;
        congrats.Uzgunmascot2 = Label("Uzgunmascot2", "(üzgün maskot 2)", end, false).gameObject;
        Btn("Ana Menü", end, congrats.goMainMenu);
        Btn("Tekrar Oyna", end, congrats.playAgain);
        congrats.multiplayer_OdulScene = Obj("Bot Ödül Sahnesi", c, false);
        congrats.myPhoto_Image = Add<Image>("Benim Foto", congrats.multiplayer_OdulScene.transform);
        congrats.enemyPhoto_Image = Add<Image>("Rakip Foto", congrats.multiplayer_OdulScene.transform);
        // The bot end popup's Ana Menü button calls the same goMainMenu as the end popup's.
        congrats.multiplayer_CongratsPopUp = Add<Multiplayer_CongratsPopUp>("Bot Bitiş PopUp", c, false).gameObject;
        var botEnd = congrats.multiplayer_CongratsPopUp.transform;
        Label("Mesaj", "Maç bitti!", botEnd);
        congrats.myPhoto_Congrats = Add<Image>("Benim Foto", botEnd);
        congrats.enemyPhoto_Congrats = Add<Image>("Rakip Foto", botEnd);
        Btn("Ana Menü", botEnd, congrats.goMainMenu);

        // Cross-references are set last, once every object they point to exists; chained
        // assignments make several components share one TimeControl, LetterLoader or QuestionUI.
        questionUI.timeControl_Reference = letters.timeControl_Reference = timer;
        questionUI.emojiLoader = emojis;
        questionUI.letterLoader = letters;
        letters.congratsPopUp_Reference = congrats;
        congrats.timeControl_Referecene = change.timeControl_Referecene = timer;
        congrats.letterloader_Reference = change.letterLoaderReference = letters;
        congrats.questionUI_Reference = change.questionUI_Reference = questionUI;
        congrats.like_Unlike_Reference = likes;
        change.congratsPopUp_Referecene = congrats;
    }

    /// <summary>The prefab "Prefabs/Şık_Prefab": one answer option.</summary>
    private static GameObject Option()
    {
        // The option is built active and without a parent; its own button calls LetterClicked on
        // the same object, and the ABCD text starts as "A :".
        var go = new GameObject("Şık_Prefab");
        var option = go.AddComponent<LetterUI>();
        option.image = go.AddComponent<Image>();
        option.thisButton = go.AddComponent<Button>();
        option.ABCD_Text = Label("ABCD", "A :", go.transform);
        option.letter = Label("Letter", "", go.transform);
        option.thisButton.onClick.AddListener(option.LetterClicked);
        return go;
    }
}
