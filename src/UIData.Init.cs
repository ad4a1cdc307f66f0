/*
 * Finds the scene's UI objects by hierarchy path and stores them in static fields of UIData. Most
 * objects also hand over one component: a button, label, sprite, panel, scroll view, grid, event
 * trigger or particle system. Init is one long straight-line method. Each block first checks that
 * its path resolves and only then assigns, so an object that is missing or inactive leaves its
 * field as it was instead of clearing it. Along the way it places the seasonal pack buttons and
 * the YouTube button relative to the option button, based on GV event and purchase flags. It ends
 * by writing two GV values, one derived from the quest reward sprite's width.
 */
using UnityEngine;

public static partial class UIData {      
  /// <summary>
  /// Runs top to bottom with no loops and no early return, and each lookup stands alone, so one
  /// missing object does not stop the others. GameObject.Find returns only active objects. A panel
  /// that is inactive when Init runs, or that sits under an inactive parent, is therefore skipped,
  /// and its fields keep what they held before. Calling Init again re-resolves everything active at
  /// that moment and overwrites those fields, but never sets any of them back to null.
  /// </summary>
  public static void Init() {            
    // The null test and the assignment each run their own search, so every block scans the scene
    // twice. Here the GameObject itself is stored rather than a component. If two active objects
    // share the name Camera, only one of them is returned.
    if (GameObject.Find("Camera")!=null)
      camera = GameObject.Find("Camera");

    // Credits group. A path containing '/' is walked segment by segment, so CloseCreditsButton is
    // found only as a child of an active CreditsPanel. GetComponent<UIButton>() gives null when
    // the object exists but has no such component, so closeCreditsButton can still end up null
    // even though the existence test passed.
    if (GameObject.Find("CreditsPanel/CloseCreditsButton")!=null)
      closeCreditsButton = GameObject.Find("CreditsPanel/CloseCreditsButton").GetComponent<UIButton>();    

    // Worked path: CreditsPanel, then CreditsScrollView, then CreditsGrid, then CreditsLabel. If
    // any of those four objects is absent or inactive, both searches return null, the assignment
    // is skipped and creditsLabel keeps its earlier value.
    if (GameObject.Find("CreditsPanel/CreditsScrollView/CreditsGrid/CreditsLabel")!=null)
      creditsLabel = GameObject.Find("CreditsPanel/CreditsScrollView/CreditsGrid/CreditsLabel").GetComponent<UILabel>();    

    // No component is requested, so creditsGrid holds the GameObject. Any script on it has to be
    // fetched from that object by whatever code reads the field.
    if (GameObject.Find("CreditsPanel/CreditsScrollView/CreditsGrid")!=null)
      creditsGrid = GameObject.Find("CreditsPanel/CreditsScrollView/CreditsGrid");    

    // Throughout Init, children are looked up before their parents: label, grid, scroll view, then
    // panel. That order has no effect on the results, because every search starts again from the
    // scene instead of from a parent found earlier.
    if (GameObject.Find("CreditsPanel/CreditsScrollView")!=null)
      creditsScrollView = GameObject.Find("CreditsPanel/CreditsScrollView").GetComponent<UIScrollView>();    

    // The root of the credits tree is stored as a UIPanel. If CreditsPanel is inactive at this
    // moment, this lookup and the four before it all miss together.
    if (GameObject.Find("CreditsPanel")!=null)
      creditsPanel = GameObject.Find("CreditsPanel").GetComponent<UIPanel>();    

    // Main menu group. Every path from here down to the MainPanel lookup itself begins with
    // MainPanel, so all of these fields depend on MainPanel being active when Init runs.
    if (GameObject.Find("MainPanel/Level0000Label")!=null)
      level0000Label = GameObject.Find("MainPanel/Level0000Label").GetComponent<UILabel>();    

    // StartShadowLabel is nested in StartLabel, which is nested in StartButton. This block and the
    // next two walk up that chain and store two labels and a button, each with its own component
    // type.
    if (GameObject.Find("MainPanel/StartButton/StartLabel/StartShadowLabel")!=null)
      startShadowLabel = GameObject.Find("MainPanel/StartButton/StartLabel/StartShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/StartButton/StartLabel")!=null)
      startLabel = GameObject.Find("MainPanel/StartButton/StartLabel").GetComponent<UILabel>();    

    // The start button's UIButton is read from the top of that chain, one level below MainPanel.
    if (GameObject.Find("MainPanel/StartButton")!=null)
      startButton = GameObject.Find("MainPanel/StartButton").GetComponent<UIButton>();    

    // LogoLabel is a child of LogoSprite. The label is fetched first and the sprite that holds it
    // second.
    if (GameObject.Find("MainPanel/LogoSprite/LogoLabel")!=null)
      logoLabel = GameObject.Find("MainPanel/LogoSprite/LogoLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/LogoSprite")!=null)
      logoSprite = GameObject.Find("MainPanel/LogoSprite").GetComponent<UISprite>();    

    // Shop and character buttons each give a sprite and the button that holds it. The sprite paths
    // are one level deeper than the button paths.
    if (GameObject.Find("MainPanel/ShopButton/ShopSprite")!=null)
      shopSprite = GameObject.Find("MainPanel/ShopButton/ShopSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/ShopButton")!=null)
      shopButton = GameObject.Find("MainPanel/ShopButton").GetComponent<UIButton>();    

    // The character button pair follows the same child-then-parent shape as the shop pair above.
    if (GameObject.Find("MainPanel/CharacterButton/CharacterSprite")!=null)
      characterSprite = GameObject.Find("MainPanel/CharacterButton/CharacterSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/CharacterButton")!=null)
      characterButton = GameObject.Find("MainPanel/CharacterButton").GetComponent<UIButton>();    

    // optionButton is also read later in Init. The seasonal pack buttons and the YouTube button
    // are positioned from its local position without any null test, so this lookup must succeed
    // before those statements run.
    if (GameObject.Find("MainPanel/OptionButton")!=null)
      optionButton = GameObject.Find("MainPanel/OptionButton").GetComponent<UIButton>();    

    // The next and previous character arrows are direct children of MainPanel, so each needs only
    // MainPanel and itself to be active.
    if (GameObject.Find("MainPanel/NextCharacterButton")!=null)
      nextCharacterButton = GameObject.Find("MainPanel/NextCharacterButton").GetComponent<UIButton>();    

    // This is the left-hand partner of the arrow above and has the same path depth.
    if (GameObject.Find("MainPanel/PreviousCharacterButton")!=null)
      previousCharacterButton = GameObject.Find("MainPanel/PreviousCharacterButton").GetComponent<UIButton>();    

    // Three matching sets follow under MainMenuObjSprite, one each for BackgroundObj1Sprite,
    // BackgroundObj2Sprite and BackgroundObj3Sprite. Each set yields a redeem button, a label, a
    // fill sprite, the fill panel around it and the background sprite. The statement order differs
    // slightly between sets, which changes nothing.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/Redeem1Button")!=null)
      redeem1Button = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/Redeem1Button").GetComponent<UIButton>();    

    // MainMenuObj1Label is a sibling of Redeem1Button under the first background sprite.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/MainMenuObj1Label")!=null)
      mainMenuObj1Label = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/MainMenuObj1Label").GetComponent<UILabel>();    

    // This path has five segments: MainPanel, MainMenuObjSprite, BackgroundObj1Sprite,
    // BackgroundFillObj1Panel, BackgroundFillObj1Sprite. All four ancestors must be active for the
    // fill sprite to be found.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/BackgroundFillObj1Panel/BackgroundFillObj1Sprite")!=null)
      backgroundFillObj1Sprite = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/BackgroundFillObj1Panel/BackgroundFillObj1Sprite").GetComponent<UISprite>();    

    // The fill panel is stored as a UIPanel of its own, separate from the fill sprite inside it.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/BackgroundFillObj1Panel")!=null)
      backgroundFillObj1Panel = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite/BackgroundFillObj1Panel").GetComponent<UIPanel>();    

    // The first background sprite is read after all of its children.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite")!=null)
      backgroundObj1Sprite = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj1Sprite").GetComponent<UISprite>();    

    // Second set: the fill sprite and fill panel come first here, then the redeem button and
    // label.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/BackgroundFillObj2Panel/BackgroundFillObj2Sprite")!=null)
      backgroundFillObj2Sprite = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/BackgroundFillObj2Panel/BackgroundFillObj2Sprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/BackgroundFillObj2Panel")!=null)
      backgroundFillObj2Panel = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/BackgroundFillObj2Panel").GetComponent<UIPanel>();    

    // Redeem2Button sits directly under BackgroundObj2Sprite, beside the fill panel rather than
    // inside it.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/Redeem2Button")!=null)
      redeem2Button = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/Redeem2Button").GetComponent<UIButton>();    

    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/MainMenuObj2Label")!=null)
      mainMenuObj2Label = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite/MainMenuObj2Label").GetComponent<UILabel>();    

    // The second background sprite closes its set, following the same child-first order.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite")!=null)
      backgroundObj2Sprite = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj2Sprite").GetComponent<UISprite>();    

    // Third set, in the same statement order as the second.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/BackgroundFillObj3Panel/BackgroundFillObj3Sprite")!=null)
      backgroundFillObj3Sprite = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/BackgroundFillObj3Panel/BackgroundFillObj3Sprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/BackgroundFillObj3Panel")!=null)
      backgroundFillObj3Panel = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/BackgroundFillObj3Panel").GetComponent<UIPanel>();    

    // Redeem3Button and MainMenuObj3Label are siblings under the third background sprite.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/Redeem3Button")!=null)
      redeem3Button = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/Redeem3Button").GetComponent<UIButton>();    

    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/MainMenuObj3Label")!=null)
      mainMenuObj3Label = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite/MainMenuObj3Label").GetComponent<UILabel>();    

    // The third background sprite is the last of the three parallel sets.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite")!=null)
      backgroundObj3Sprite = GameObject.Find("MainPanel/MainMenuObjSprite/BackgroundObj3Sprite").GetComponent<UISprite>();    

    // TotalObjLabel and crownSprite hang directly off MainMenuObjSprite, beside the three
    // background sprites rather than inside any of them.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/TotalObjLabel")!=null)
      totalObjLabel = GameObject.Find("MainPanel/MainMenuObjSprite/TotalObjLabel").GetComponent<UILabel>();    

    // The segment crownSprite starts with a lower-case letter. The string must match the scene
    // object's name as written.
    if (GameObject.Find("MainPanel/MainMenuObjSprite/crownSprite")!=null)
      crownSprite = GameObject.Find("MainPanel/MainMenuObjSprite/crownSprite").GetComponent<UISprite>();    

    // MainMenuObjSprite, the container of the three sets, is fetched only after everything inside
    // it.
    if (GameObject.Find("MainPanel/MainMenuObjSprite")!=null)
      mainMenuObjSprite = GameObject.Find("MainPanel/MainMenuObjSprite").GetComponent<UISprite>();    

    // Ad reward button group: its sprite, a notification sprite with a contour and a label, the
    // reward label, a gem sprite, and finally the button. Path segments must match scene names
    // exactly, so renaming an object such as AdfreeRewadGemSprite in the scene without editing its
    // string leaves that field at its old value.
    if (GameObject.Find("MainPanel/AdFreeRewardButton/AdFreeRewardSprite")!=null)
      adFreeRewardSprite = GameObject.Find("MainPanel/AdFreeRewardButton/AdFreeRewardSprite").GetComponent<UISprite>();    

    // AdnotifContourSprite is two levels under the button, inside AdnotifSprite.
    if (GameObject.Find("MainPanel/AdFreeRewardButton/AdnotifSprite/AdnotifContourSprite")!=null)
      adnotifContourSprite = GameObject.Find("MainPanel/AdFreeRewardButton/AdnotifSprite/AdnotifContourSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/AdFreeRewardButton/AdnotifSprite/AdnotifLabel")!=null)
      adnotifLabel = GameObject.Find("MainPanel/AdFreeRewardButton/AdnotifSprite/AdnotifLabel").GetComponent<UILabel>();    

    // The notification sprite is read after its contour and label children.
    if (GameObject.Find("MainPanel/AdFreeRewardButton/AdnotifSprite")!=null)
      adnotifSprite = GameObject.Find("MainPanel/AdFreeRewardButton/AdnotifSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/AdFreeRewardButton/AdFreeRewardLabel")!=null)
      adFreeRewardLabel = GameObject.Find("MainPanel/AdFreeRewardButton/AdFreeRewardLabel").GetComponent<UILabel>();    

    // The field name copies the scene name of the gem sprite.
    if (GameObject.Find("MainPanel/AdFreeRewardButton/AdfreeRewadGemSprite")!=null)
      adfreeRewadGemSprite = GameObject.Find("MainPanel/AdFreeRewardButton/AdfreeRewadGemSprite").GetComponent<UISprite>();    

    // The button that holds all six objects above is fetched last.
    if (GameObject.Find("MainPanel/AdFreeRewardButton")!=null)
      adFreeRewardButton = GameObject.Find("MainPanel/AdFreeRewardButton").GetComponent<UIButton>();    

    // NoAdsButton stands alone under MainPanel and has no child lookups.
    if (GameObject.Find("MainPanel/NoAdsButton")!=null)
      noAdsButton = GameObject.Find("MainPanel/NoAdsButton").GetComponent<UIButton>();    

    // Both high score text labels are children of HighScoreMainLabel, which is itself stored as a
    // UILabel two blocks below.
    if (GameObject.Find("MainPanel/HighScoreMainLabel/HighScoreMainTextLabel")!=null)
      highScoreMainTextLabel = GameObject.Find("MainPanel/HighScoreMainLabel/HighScoreMainTextLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/HighScoreMainLabel/HighScoreMainTextShadowLabel")!=null)
      highScoreMainTextShadowLabel = GameObject.Find("MainPanel/HighScoreMainLabel/HighScoreMainTextShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/HighScoreMainLabel")!=null)
      highScoreMainLabel = GameObject.Find("MainPanel/HighScoreMainLabel").GetComponent<UILabel>();    

    // PromoStickerMMButton is a button nested inside another button, PromoMMButton. Both are
    // stored as UIButton, in separate fields.
    if (GameObject.Find("MainPanel/PromoMMButton/PromoStickerMMButton/PromoStickerMMLabel")!=null)
      promoStickerMMLabel = GameObject.Find("MainPanel/PromoMMButton/PromoStickerMMButton/PromoStickerMMLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/PromoMMButton/PromoStickerMMButton")!=null)
      promoStickerMMButton = GameObject.Find("MainPanel/PromoMMButton/PromoStickerMMButton").GetComponent<UIButton>();    

    // The promo sprite and timer label are siblings of the sticker button under PromoMMButton.
    if (GameObject.Find("MainPanel/PromoMMButton/PromoMMSprite")!=null)
      promoMMSprite = GameObject.Find("MainPanel/PromoMMButton/PromoMMSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainPanel/PromoMMButton/PromoTimerMMLabel")!=null)
      promoTimerMMLabel = GameObject.Find("MainPanel/PromoMMButton/PromoTimerMMLabel").GetComponent<UILabel>();    

    // The outer promo button is read after its three children.
    if (GameObject.Find("MainPanel/PromoMMButton")!=null)
      promoMMButton = GameObject.Find("MainPanel/PromoMMButton").GetComponent<UIButton>();    

    // This Facebook challenge button is a single direct child of MainPanel.
    if (GameObject.Find("MainPanel/ChallengeFriendsFacebookButton")!=null)
      challengeFriendsFacebookButton = GameObject.Find("MainPanel/ChallengeFriendsFacebookButton").GetComponent<UIButton>();    

    // Daily button: the shadow label is under DailyLabel, which is under DailyButton, the same
    // nesting as the start button.
    if (GameObject.Find("MainPanel/DailyButton/DailyLabel/DailyShadowLabel")!=null)
      dailyShadowLabel = GameObject.Find("MainPanel/DailyButton/DailyLabel/DailyShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/DailyButton/DailyLabel")!=null)
      dailyLabel = GameObject.Find("MainPanel/DailyButton/DailyLabel").GetComponent<UILabel>();    

    // DailyButton closes its three-level chain.
    if (GameObject.Find("MainPanel/DailyButton")!=null)
      dailyButton = GameObject.Find("MainPanel/DailyButton").GetComponent<UIButton>();    

    // Unlike the start and daily buttons, the promo code labels are siblings directly under the
    // button. The shadow label path therefore has no extra level.
    if (GameObject.Find("MainPanel/PromoCodeButton/PromoCodeLabel")!=null)
      promoCodeLabel = GameObject.Find("MainPanel/PromoCodeButton/PromoCodeLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainPanel/PromoCodeButton/PromoCodeShadowLabel")!=null)
      promoCodeShadowLabel = GameObject.Find("MainPanel/PromoCodeButton/PromoCodeShadowLabel").GetComponent<UILabel>();    

    // The promo code button is fetched after both of its labels.
    if (GameObject.Find("MainPanel/PromoCodeButton")!=null)
      promoCodeButton = GameObject.Find("MainPanel/PromoCodeButton").GetComponent<UIButton>();    

    // The Halloween pack button is looked up only while GV._halloweenEvent is true. Otherwise
    // halloweenPackButton is left untouched and the object keeps its scene position.
    if(GV._halloweenEvent)
    {
      if (GameObject.Find("MainPanel/HalloweenPackButton")!=null)
      {
        halloweenPackButton = GameObject.Find("MainPanel/HalloweenPackButton").GetComponent<UIButton>();
        // Places the pack button at optionButton's x and z and 150 lower in y. Both buttons are
        // direct children of MainPanel, so their local positions share one coordinate space.
        // Example: optionButton at (300, -200, 0) puts the pack button at (300, -350, 0). There is
        // no null test on GetComponent here, so the object must carry a UIButton.
        halloweenPackButton.gameObject.transform.localPosition = new Vector3(optionButton.gameObject.transform.localPosition.x, optionButton.gameObject.transform.localPosition.y - 150, optionButton.gameObject.transform.localPosition.z);        
      }
    }

    // The same placement is done for the Christmas pack button under GV._christmasEvent. If both
    // event flags are true and both objects exist, the two pack buttons get the same position
    // computed from optionButton.
    if(GV._christmasEvent)
    {
      if (GameObject.Find("MainPanel/ChristmasPackButton")!=null)
      {
        christmasPackButton = GameObject.Find("MainPanel/ChristmasPackButton").GetComponent<UIButton>();
        // The offset is the same as in the Halloween case: same x and z as optionButton, y reduced
        // by 150.
        christmasPackButton.gameObject.transform.localPosition = new Vector3(optionButton.gameObject.transform.localPosition.x, optionButton.gameObject.transform.localPosition.y - 150, optionButton.gameObject.transform.localPosition.z);        
      }
    }

    // The YouTube button is handled only when it is found, and the branch depends on which
    // seasonal pack was bought. Only the final else moves youtubeButton: 200 left of and 150 below
    // optionButton, so (300, -200, 0) gives (100, -350, 0). That is 200 units left of where an
    // unbought pack button is placed. In the two bought cases youtubeButton keeps its scene
    // position.
    if (GameObject.Find("MainPanel/YoutubeButton")!=null)
    {
      youtubeButton = GameObject.Find("MainPanel/YoutubeButton").GetComponent<UIButton>();
      // This branch uses halloweenPackButton directly, so it relies on the Halloween block above
      // having assigned it in this call or an earlier one. That block needs only
      // GV._halloweenEvent, while this branch also needs GV._boughtHalloweenPack.
      if(GV._halloweenEvent && GV._boughtHalloweenPack)
      {
        // Writes the same value the Halloween block above already computed from optionButton. With
        // optionButton unchanged in between, the pack button stays where it is.
        halloweenPackButton.gameObject.transform.localPosition = new Vector3(optionButton.gameObject.transform.localPosition.x, optionButton.gameObject.transform.localPosition.y - 150, optionButton.gameObject.transform.localPosition.z);        
      }
      else if(GV._christmasEvent && GV._boughtChristmasPack)
      {
        // Reached only when the Halloween case fails. If both events are on and both packs are
        // bought, the Halloween branch wins, and the Christmas button keeps the position set
        // earlier in its own event block.
        christmasPackButton.gameObject.transform.localPosition = new Vector3(optionButton.gameObject.transform.localPosition.x, optionButton.gameObject.transform.localPosition.y - 150, optionButton.gameObject.transform.localPosition.z);        
      }
      else
        youtubeButton.gameObject.transform.localPosition = new Vector3(optionButton.gameObject.transform.localPosition.x - 200, optionButton.gameObject.transform.localPosition.y - 150, optionButton.gameObject.transform.localPosition.z);        
    }

    // MainPanel itself is stored last among the main menu objects, after all of its children.
    if (GameObject.Find("MainPanel")!=null)
      mainPanel = GameObject.Find("MainPanel").GetComponent<UIPanel>();    

    // In-game HUD group. actionEventTrigger is the only field in Init that takes a UIEventTrigger
    // instead of a button.
    if (GameObject.Find("InGamePanel/ActionEventTrigger")!=null)
      actionEventTrigger = GameObject.Find("InGamePanel/ActionEventTrigger").GetComponent<UIEventTrigger>();    

    // Coin count and meters labels are direct children of InGamePanel.
    if (GameObject.Find("InGamePanel/CoinsNbLabel")!=null)
      coinsNbLabel = GameObject.Find("InGamePanel/CoinsNbLabel").GetComponent<UILabel>();    

    if (GameObject.Find("InGamePanel/MetersLabel")!=null)
      metersLabel = GameObject.Find("InGamePanel/MetersLabel").GetComponent<UILabel>();    

    // The object is named just Sprite, and it is the InGamePanel prefix that places it. The result
    // goes into the field sprite.
    if (GameObject.Find("InGamePanel/Sprite")!=null)
      sprite = GameObject.Find("InGamePanel/Sprite").GetComponent<UISprite>();    

    // KillerCameraSprite and ChunkNameLabel are single direct children of InGamePanel.
    if (GameObject.Find("InGamePanel/KillerCameraSprite")!=null)
      killerCameraSprite = GameObject.Find("InGamePanel/KillerCameraSprite").GetComponent<UISprite>();    

    if (GameObject.Find("InGamePanel/ChunkNameLabel")!=null)
      chunkNameLabel = GameObject.Find("InGamePanel/ChunkNameLabel").GetComponent<UILabel>();    

    // whiteCoudBackSprite is three levels under InGamePanel: anchor, frontPlaneSprite, then the
    // cloud sprite. Its two ancestors are read next.
    if (GameObject.Find("InGamePanel/anchor/frontPlaneSprite/whiteCoudBackSprite")!=null)
      whiteCoudBackSprite = GameObject.Find("InGamePanel/anchor/frontPlaneSprite/whiteCoudBackSprite").GetComponent<UISprite>();    

    if (GameObject.Find("InGamePanel/anchor/frontPlaneSprite")!=null)
      frontPlaneSprite = GameObject.Find("InGamePanel/anchor/frontPlaneSprite").GetComponent<UISprite>();    

    // anchor keeps the bare GameObject, since no component is asked for.
    if (GameObject.Find("InGamePanel/anchor")!=null)
      anchor = GameObject.Find("InGamePanel/anchor");    

    // gem is stored as a GameObject, while its parent InGameGemNbLabel is stored as a UILabel in
    // the next block.
    if (GameObject.Find("InGamePanel/InGameGemNbLabel/gem")!=null)
      gem = GameObject.Find("InGamePanel/InGameGemNbLabel/gem");    

    if (GameObject.Find("InGamePanel/InGameGemNbLabel")!=null)
      inGameGemNbLabel = GameObject.Find("InGamePanel/InGameGemNbLabel").GetComponent<UILabel>();    

    // The coin bonus gives two ParticleSystem children and their parent sprite, and the meters
    // bonus gives the same three. GetComponent reads only the object named, not its children, so
    // CoinsBonusFX and CoinsBonus2FX each need their own search.
    if (GameObject.Find("InGamePanel/CoinsBonusSprite/CoinsBonus2FX")!=null)
      coinsBonus2FX = GameObject.Find("InGamePanel/CoinsBonusSprite/CoinsBonus2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("InGamePanel/CoinsBonusSprite/CoinsBonusFX")!=null)
      coinsBonusFX = GameObject.Find("InGamePanel/CoinsBonusSprite/CoinsBonusFX").GetComponent<ParticleSystem>();    

    // The coin bonus sprite is read after both of its effect children.
    if (GameObject.Find("InGamePanel/CoinsBonusSprite")!=null)
      coinsBonusSprite = GameObject.Find("InGamePanel/CoinsBonusSprite").GetComponent<UISprite>();    

    // The meters bonus effects mirror the coin bonus layout exactly, with Meters in place of
    // Coins.
    if (GameObject.Find("InGamePanel/MetersBonusSprite/MetersBonus2FX")!=null)
      metersBonus2FX = GameObject.Find("InGamePanel/MetersBonusSprite/MetersBonus2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("InGamePanel/MetersBonusSprite/MetersBonusFX")!=null)
      metersBonusFX = GameObject.Find("InGamePanel/MetersBonusSprite/MetersBonusFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("InGamePanel/MetersBonusSprite")!=null)
      metersBonusSprite = GameObject.Find("InGamePanel/MetersBonusSprite").GetComponent<UISprite>();    

    // The island count label is a direct child of InGamePanel.
    if (GameObject.Find("InGamePanel/InGameIslandNbLabel")!=null)
      inGameIslandNbLabel = GameObject.Find("InGamePanel/InGameIslandNbLabel").GetComponent<UILabel>();    

    // ObjPanel holds the achievement completion label and its background sprite. The panel is
    // stored as a UIPanel after both of them.
    if (GameObject.Find("InGamePanel/ObjPanel/AchvCompletedLabel")!=null)
      achvCompletedLabel = GameObject.Find("InGamePanel/ObjPanel/AchvCompletedLabel").GetComponent<UILabel>();    

    if (GameObject.Find("InGamePanel/ObjPanel/AchvCompleteBackgroundSprite")!=null)
      achvCompleteBackgroundSprite = GameObject.Find("InGamePanel/ObjPanel/AchvCompleteBackgroundSprite").GetComponent<UISprite>();    

    if (GameObject.Find("InGamePanel/ObjPanel")!=null)
      objPanel = GameObject.Find("InGamePanel/ObjPanel").GetComponent<UIPanel>();    

    // The in-game pause button is the last child looked up before InGamePanel itself.
    if (GameObject.Find("InGamePanel/InGamePauseButton")!=null)
      inGamePauseButton = GameObject.Find("InGamePanel/InGamePauseButton").GetComponent<UIButton>();    

    // If InGamePanel is inactive when Init runs, every HUD lookup above misses and those fields
    // keep their earlier values.
    if (GameObject.Find("InGamePanel")!=null)
      inGamePanel = GameObject.Find("InGamePanel").GetComponent<UIPanel>();    

    // Promo code panel: two background sprites, a close button, a text label and an input label,
    // then the panel.
    if (GameObject.Find("PromoCodePanel/PCPBackgroundSprite")!=null)
      pCPBackgroundSprite = GameObject.Find("PromoCodePanel/PCPBackgroundSprite").GetComponent<UISprite>();    

    if (GameObject.Find("PromoCodePanel/PCPBackgroundBSprite")!=null)
      pCPBackgroundBSprite = GameObject.Find("PromoCodePanel/PCPBackgroundBSprite").GetComponent<UISprite>();    

    if (GameObject.Find("PromoCodePanel/PCPCloseButton")!=null)
      pCPCloseButton = GameObject.Find("PromoCodePanel/PCPCloseButton").GetComponent<UIButton>();    

    if (GameObject.Find("PromoCodePanel/PCPtextLabel")!=null)
      pCPtextLabel = GameObject.Find("PromoCodePanel/PCPtextLabel").GetComponent<UILabel>();    

    // pCPinputLabel is stored only as a UILabel. No input component is fetched from this object.
    if (GameObject.Find("PromoCodePanel/PCPinputLabel")!=null)
      pCPinputLabel = GameObject.Find("PromoCodePanel/PCPinputLabel").GetComponent<UILabel>();    

    // The promo code root panel is fetched after its five children.
    if (GameObject.Find("PromoCodePanel")!=null)
      promoCodePanel = GameObject.Find("PromoCodePanel").GetComponent<UIPanel>();    

    // Quest reward group: a label with its shadow, coin and gem labels each holding a sprite, and
    // a gift boost sprite with its effect. The group ends with mainMenuQuestRewardSprite, which is
    // read again at the end of Init.
    if (GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardLabel/MainMenuQuestRewardShadowLabel")!=null)
      mainMenuQuestRewardShadowLabel = GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardLabel/MainMenuQuestRewardShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardLabel")!=null)
      mainMenuQuestRewardLabel = GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardLabel").GetComponent<UILabel>();    

    // Each coin or gem sprite is a child of its matching count label, one level deeper.
    if (GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardCoinsLabel/MainMenuQuestRewardCoinsSprite")!=null)
      mainMenuQuestRewardCoinsSprite = GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardCoinsLabel/MainMenuQuestRewardCoinsSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardCoinsLabel")!=null)
      mainMenuQuestRewardCoinsLabel = GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardCoinsLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardGemsLabel/MainMenuQuestRewardGemsSprite")!=null)
      mainMenuQuestRewardGemsSprite = GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardGemsLabel/MainMenuQuestRewardGemsSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardGemsLabel")!=null)
      mainMenuQuestRewardGemsLabel = GameObject.Find("MainMenuQuestRewardSprite/MainMenuQuestRewardGemsLabel").GetComponent<UILabel>();    

    // giftBoostFX is a ParticleSystem on the child of giftBoostSprite.
    if (GameObject.Find("MainMenuQuestRewardSprite/giftBoostSprite/giftBoostFX")!=null)
      giftBoostFX = GameObject.Find("MainMenuQuestRewardSprite/giftBoostSprite/giftBoostFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("MainMenuQuestRewardSprite/giftBoostSprite")!=null)
      giftBoostSprite = GameObject.Find("MainMenuQuestRewardSprite/giftBoostSprite").GetComponent<UISprite>();    

    // At least one Init call must get this assignment through, because the final statements of
    // Init read mainMenuQuestRewardSprite.width without a null test.
    if (GameObject.Find("MainMenuQuestRewardSprite")!=null)
      mainMenuQuestRewardSprite = GameObject.Find("MainMenuQuestRewardSprite").GetComponent<UISprite>();    

    // End game panel: coin and gem labels, each with a sprite child, then the two distance labels.
    if (GameObject.Find("EndGamePanel/EndGamePanelCoinLabel/EndGameCoin1Sprite")!=null)
      endGameCoin1Sprite = GameObject.Find("EndGamePanel/EndGamePanelCoinLabel/EndGameCoin1Sprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/EndGamePanelCoinLabel")!=null)
      endGamePanelCoinLabel = GameObject.Find("EndGamePanel/EndGamePanelCoinLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/EndGamePanelGemsLabel/EndGameGems1Sprite")!=null)
      endGameGems1Sprite = GameObject.Find("EndGamePanel/EndGamePanelGemsLabel/EndGameGems1Sprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/EndGamePanelGemsLabel")!=null)
      endGamePanelGemsLabel = GameObject.Find("EndGamePanel/EndGamePanelGemsLabel").GetComponent<UILabel>();    

    // The daily distance label and the regular distance label are separate siblings under
    // EndGamePanel.
    if (GameObject.Find("EndGamePanel/EndGameDistanceDailyLabel")!=null)
      endGameDistanceDailyLabel = GameObject.Find("EndGamePanel/EndGameDistanceDailyLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/EndGamePanelDistanceLabel")!=null)
      endGamePanelDistanceLabel = GameObject.Find("EndGamePanel/EndGamePanelDistanceLabel").GetComponent<UILabel>();    

    // HomeEndSprite is a child of HomeEndButton. The button is read right after it.
    if (GameObject.Find("EndGamePanel/HomeEndButton/HomeEndSprite")!=null)
      homeEndSprite = GameObject.Find("EndGamePanel/HomeEndButton/HomeEndSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/HomeEndButton")!=null)
      homeEndButton = GameObject.Find("EndGamePanel/HomeEndButton").GetComponent<UIButton>();    

    // The replay button repeats the button, label, shadow label nesting seen on the main menu.
    if (GameObject.Find("EndGamePanel/ReplayEndButton/ReplayEndLabel/ReplayEndShadowLabel")!=null)
      replayEndShadowLabel = GameObject.Find("EndGamePanel/ReplayEndButton/ReplayEndLabel/ReplayEndShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/ReplayEndButton/ReplayEndLabel")!=null)
      replayEndLabel = GameObject.Find("EndGamePanel/ReplayEndButton/ReplayEndLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/ReplayEndButton")!=null)
      replayEndButton = GameObject.Find("EndGamePanel/ReplayEndButton").GetComponent<UIButton>();    

    // Eight token sets follow, T001 to T008, with five lookups each: green token sprite, green
    // token label, a grid under the token's button kept as a GameObject, the button, and the white
    // token sprite that holds them. Only the digits change from set to set, so a change to the
    // token hierarchy has to be made in all eight.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001WorldGreenTokenSprite")!=null)
      t001WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001WorldGreenTokenLabel")!=null)
      t001WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001WorldGreenTokenLabel").GetComponent<UILabel>();    

    // T001Grid is nested in T001Button, four levels under EndGamePanel, and is stored as a
    // GameObject because no component is requested.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001Button/T001Grid")!=null)
      t001Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001Button/T001Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001Button")!=null)
      t001Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite/T001Button").GetComponent<UIButton>();    

    // The white token sprite is the container for the whole first set and is read last.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite")!=null)
      t001WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T001WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Second token set: the same shape as the first, with T002 in every path segment and field
    // name.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002WorldGreenTokenSprite")!=null)
      t002WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002WorldGreenTokenLabel")!=null)
      t002WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002Button/T002Grid")!=null)
      t002Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002Button/T002Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002Button")!=null)
      t002Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite/T002Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite")!=null)
      t002WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T002WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Third token set, with the same five lookups and the same child-before-parent order.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003WorldGreenTokenSprite")!=null)
      t003WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003WorldGreenTokenLabel")!=null)
      t003WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003Button/T003Grid")!=null)
      t003Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003Button/T003Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003Button")!=null)
      t003Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite/T003Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite")!=null)
      t003WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T003WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Fourth token set. Its grid again sits under its button, not directly under the white token
    // sprite.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004WorldGreenTokenSprite")!=null)
      t004WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004WorldGreenTokenLabel")!=null)
      t004WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004Button/T004Grid")!=null)
      t004Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004Button/T004Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004Button")!=null)
      t004Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite/T004Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite")!=null)
      t004WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T004WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Fifth token set, identical in structure to the four before it.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005WorldGreenTokenSprite")!=null)
      t005WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005WorldGreenTokenLabel")!=null)
      t005WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005Button/T005Grid")!=null)
      t005Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005Button/T005Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005Button")!=null)
      t005Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite/T005Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite")!=null)
      t005WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T005WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Sixth token set: green sprite, green label, grid, button, white sprite.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006WorldGreenTokenSprite")!=null)
      t006WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006WorldGreenTokenLabel")!=null)
      t006WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006Button/T006Grid")!=null)
      t006Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006Button/T006Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006Button")!=null)
      t006Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite/T006Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite")!=null)
      t006WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T006WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Seventh token set, with T007 in every segment.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007WorldGreenTokenSprite")!=null)
      t007WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007WorldGreenTokenLabel")!=null)
      t007WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007Button/T007Grid")!=null)
      t007Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007Button/T007Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007Button")!=null)
      t007Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite/T007Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite")!=null)
      t007WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T007WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // Eighth and last token set. Nothing in Init looks beyond T008.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008WorldGreenTokenSprite")!=null)
      t008WorldGreenTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008WorldGreenTokenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008WorldGreenTokenLabel")!=null)
      t008WorldGreenTokenLabel = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008WorldGreenTokenLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008Button/T008Grid")!=null)
      t008Grid = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008Button/T008Grid");    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008Button")!=null)
      t008Button = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite/T008Button").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite")!=null)
      t008WorldWhiteTokenSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite/T008WorldWhiteTokenSprite").GetComponent<UISprite>();    

    // WorldsLineWhiteSprite holds all eight token sets. If it is inactive, all forty token lookups
    // above miss together.
    if (GameObject.Find("EndGamePanel/WorldsLineWhiteSprite")!=null)
      worldsLineWhiteSprite = GameObject.Find("EndGamePanel/WorldsLineWhiteSprite").GetComponent<UISprite>();    

    // WorldDeathShadowLabel is a child of WorldDeathLabel. Both are stored as labels.
    if (GameObject.Find("EndGamePanel/WorldDeathLabel/WorldDeathShadowLabel")!=null)
      worldDeathShadowLabel = GameObject.Find("EndGamePanel/WorldDeathLabel/WorldDeathShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/WorldDeathLabel")!=null)
      worldDeathLabel = GameObject.Find("EndGamePanel/WorldDeathLabel").GetComponent<UILabel>();    

    // The leaderboard button and the Facebook share button are siblings under EndGamePanel. The
    // share button also gives up its label child.
    if (GameObject.Find("EndGamePanel/LeaderBoardEndButton")!=null)
      leaderBoardEndButton = GameObject.Find("EndGamePanel/LeaderBoardEndButton").GetComponent<UIButton>();    

    if (GameObject.Find("EndGamePanel/ShareScoreFacebookButton/ShareScoreFacebookLabel")!=null)
      shareScoreFacebookLabel = GameObject.Find("EndGamePanel/ShareScoreFacebookButton/ShareScoreFacebookLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGamePanel/ShareScoreFacebookButton")!=null)
      shareScoreFacebookButton = GameObject.Find("EndGamePanel/ShareScoreFacebookButton").GetComponent<UIButton>();    

    // The end game panel is read after everything inside it.
    if (GameObject.Find("EndGamePanel")!=null)
      endGamePanel = GameObject.Find("EndGamePanel").GetComponent<UIPanel>();    

    // Bumper group, the largest in Init. NonChallengePanel holds a skip button, a rope explosion
    // effect, three booster slots, timer and boost labels, a burning rope and a reroll button.
    // ChallengePanel follows.
    if (GameObject.Find("BumperPanel/NonChallengePanel/SkipButton/SkipLabel")!=null)
      skipLabel = GameObject.Find("BumperPanel/NonChallengePanel/SkipButton/SkipLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/SkipButton")!=null)
      skipButton = GameObject.Find("BumperPanel/NonChallengePanel/SkipButton").GetComponent<UIButton>();    

    // The rope explosion effect has two child systems as well as its own. Parent and children are
    // fetched one by one because GetComponent reads only the named object.
    if (GameObject.Find("BumperPanel/NonChallengePanel/boosterRopeExplosionFX/boosterRopeExplosion2FX")!=null)
      boosterRopeExplosion2FX = GameObject.Find("BumperPanel/NonChallengePanel/boosterRopeExplosionFX/boosterRopeExplosion2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/boosterRopeExplosionFX/boosterRopeExplosion3FX")!=null)
      boosterRopeExplosion3FX = GameObject.Find("BumperPanel/NonChallengePanel/boosterRopeExplosionFX/boosterRopeExplosion3FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/boosterRopeExplosionFX")!=null)
      boosterRopeExplosionFX = GameObject.Find("BumperPanel/NonChallengePanel/boosterRopeExplosionFX").GetComponent<ParticleSystem>();    

    // Slot 1 yields a price label and its shadow, gem and coin sprites, and an effect with three
    // child effects. It also yields a frame, a plus sprite with a shaft and a label, a selected
    // sprite with four effects and a background, title and info labels, a flash sprite, the slot
    // button and Slot1Panel.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/price1Label/price1ShadowLabel")!=null)
      price1ShadowLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/price1Label/price1ShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/price1Label")!=null)
      price1Label = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/price1Label").GetComponent<UILabel>();    

    // The gem and coin sprites are siblings in the slot.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1GemSprite")!=null)
      slot1GemSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1GemSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1CoinSprite")!=null)
      slot1CoinSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1CoinSprite").GetComponent<UISprite>();    

    // slot12FX, slot13FX and slot14FX are the three children of slot1FX. Their field names copy
    // the scene names.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX/slot12FX")!=null)
      slot12FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX/slot12FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX/slot13FX")!=null)
      slot13FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX/slot13FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX/slot14FX")!=null)
      slot14FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX/slot14FX").GetComponent<ParticleSystem>();    

    // slot1FX is a ParticleSystem of its own, read after its three children.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX")!=null)
      slot1FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1FrameSprite")!=null)
      slot1FrameSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1FrameSprite").GetComponent<UISprite>();    

    // slot1Shaft keeps the GameObject under Slot1PlusSprite. No component is fetched.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1PlusSprite/slot1Shaft")!=null)
      slot1Shaft = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1PlusSprite/slot1Shaft");    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1PlusSprite/slot1PlusLabel")!=null)
      slot1PlusLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1PlusSprite/slot1PlusLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1PlusSprite")!=null)
      slot1PlusSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1PlusSprite").GetComponent<UISprite>();    

    // Three effects sit under Slot1SelectedFX, four levels down inside Slot1SelectedSprite.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX/Slot1Selected2FX")!=null)
      slot1Selected2FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX/Slot1Selected2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX/Slot1Selected3FX")!=null)
      slot1Selected3FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX/Slot1Selected3FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX/Slot1Selected4FX")!=null)
      slot1Selected4FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX/Slot1Selected4FX").GetComponent<ParticleSystem>();    

    // The parent selected effect is a ParticleSystem too, separate from its three children.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX")!=null)
      slot1SelectedFX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedBGSprite")!=null)
      slot1SelectedBGSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite/Slot1SelectedBGSprite").GetComponent<UISprite>();    

    // Slot1SelectedSprite holds the selected effects and the selected background sprite.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite")!=null)
      slot1SelectedSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1SelectedSprite").GetComponent<UISprite>();    

    // The title and info labels are direct children of Slot1Panel.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1BoostTitleLabel")!=null)
      slot1BoostTitleLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1BoostTitleLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1BoostInfoLabel")!=null)
      slot1BoostInfoLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1BoostInfoLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1FlashSprite")!=null)
      slot1FlashSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/Slot1FlashSprite").GetComponent<UISprite>();    

    // The slot button is a sibling of the labels, not their parent.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1Button")!=null)
      slot1Button = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel/slot1Button").GetComponent<UIButton>();    

    // Slot1Panel closes slot 1. If it is inactive, every slot 1 field above keeps its earlier
    // value.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel")!=null)
      slot1Panel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot1Panel").GetComponent<UIPanel>();    

    // Slot 2 repeats slot 1's set with Slot2 in every path. Its flash sprite is fetched first here
    // instead of near the end, which does not change the results.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2FlashSprite")!=null)
      slot2FlashSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2FlashSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/price2Label/price2ShadowLabel")!=null)
      price2ShadowLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/price2Label/price2ShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/price2Label")!=null)
      price2Label = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/price2Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2GemSprite")!=null)
      slot2GemSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2GemSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2CoinSprite")!=null)
      slot2CoinSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2CoinSprite").GetComponent<UISprite>();    

    // slot22FX, slot23FX and slot24FX mirror slot 1's three child effects.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX/slot22FX")!=null)
      slot22FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX/slot22FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX/slot23FX")!=null)
      slot23FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX/slot23FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX/slot24FX")!=null)
      slot24FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX/slot24FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX")!=null)
      slot2FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2FrameSprite")!=null)
      slot2FrameSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2FrameSprite").GetComponent<UISprite>();    

    // slot2Shaft is a bare GameObject, like the shaft in slot 1.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2PlusSprite/slot2Shaft")!=null)
      slot2Shaft = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2PlusSprite/slot2Shaft");    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2PlusSprite/slot2PlusLabel")!=null)
      slot2PlusLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2PlusSprite/slot2PlusLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2PlusSprite")!=null)
      slot2PlusSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2PlusSprite").GetComponent<UISprite>();    

    // The selected-state effects for slot 2 use the same four-level path shape as slot 1.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX/Slot2Selected2FX")!=null)
      slot2Selected2FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX/Slot2Selected2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX/Slot2Selected3FX")!=null)
      slot2Selected3FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX/Slot2Selected3FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX/Slot2Selected4FX")!=null)
      slot2Selected4FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX/Slot2Selected4FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX")!=null)
      slot2SelectedFX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedBGSprite")!=null)
      slot2SelectedBGSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite/Slot2SelectedBGSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite")!=null)
      slot2SelectedSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/Slot2SelectedSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2BoostTitleLabel")!=null)
      slot2BoostTitleLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2BoostTitleLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2BoostInfoLabel")!=null)
      slot2BoostInfoLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2BoostInfoLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2Button")!=null)
      slot2Button = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel/slot2Button").GetComponent<UIButton>();    

    // Slot2Panel closes slot 2.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel")!=null)
      slot2Panel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot2Panel").GetComponent<UIPanel>();    

    // Slot 3 repeats the same set and adds slot3GhostFrameSprite, which neither of the other slots
    // looks up.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/price3Label/price3ShadowLabel")!=null)
      price3ShadowLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/price3Label/price3ShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/price3Label")!=null)
      price3Label = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/price3Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3GemSprite")!=null)
      slot3GemSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3GemSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3CoinSprite")!=null)
      slot3CoinSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3CoinSprite").GetComponent<UISprite>();    

    // The three child effects of slot3FX, read before the parent effect.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX/slot32FX")!=null)
      slot32FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX/slot32FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX/slot33FX")!=null)
      slot33FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX/slot33FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX/slot34FX")!=null)
      slot34FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX/slot34FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX")!=null)
      slot3FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3FrameSprite")!=null)
      slot3FrameSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3FrameSprite").GetComponent<UISprite>();    

    // slot3Shaft is kept as a GameObject under Slot3PlusSprite.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3PlusSprite/slot3Shaft")!=null)
      slot3Shaft = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3PlusSprite/slot3Shaft");    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3PlusSprite/slot3PlusLabel")!=null)
      slot3PlusLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3PlusSprite/slot3PlusLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3PlusSprite")!=null)
      slot3PlusSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3PlusSprite").GetComponent<UISprite>();    

    // The selected-state effects for slot 3, four levels down as in the other slots.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX/Slot3Selected2FX")!=null)
      slot3Selected2FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX/Slot3Selected2FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX/Slot3Selected3FX")!=null)
      slot3Selected3FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX/Slot3Selected3FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX/Slot3Selected4FX")!=null)
      slot3Selected4FX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX/Slot3Selected4FX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX")!=null)
      slot3SelectedFX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedBGSprite")!=null)
      slot3SelectedBGSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite/Slot3SelectedBGSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite")!=null)
      slot3SelectedSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3SelectedSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3BoostTitleLabel")!=null)
      slot3BoostTitleLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3BoostTitleLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3BoostInfoLabel")!=null)
      slot3BoostInfoLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3BoostInfoLabel").GetComponent<UILabel>();    

    // The ghost frame sprite is a direct child of Slot3Panel and exists only in this slot.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3GhostFrameSprite")!=null)
      slot3GhostFrameSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3GhostFrameSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3FlashSprite")!=null)
      slot3FlashSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/Slot3FlashSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3Button")!=null)
      slot3Button = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel/slot3Button").GetComponent<UIButton>();    

    // Slot3Panel closes the last booster slot.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel")!=null)
      slot3Panel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/Slot3Panel").GetComponent<UIPanel>();    

    // The timer and boost labels sit beside the slot panels, directly under anchorBoosterSprite.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/TimerBoostLabel")!=null)
      timerBoostLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/TimerBoostLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/BoostLabel")!=null)
      boostLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/BoostLabel").GetComponent<UILabel>();    

    // The burning rope effect sits in anchorBoosterRopeSprite, which sits in
    // anchorBoosterRopePanel. The three are stored as ParticleSystem, UISprite and UIPanel.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/anchorBoosterRopePanel/anchorBoosterRopeSprite/anchorBoosterRopeBurningFX")!=null)
      anchorBoosterRopeBurningFX = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/anchorBoosterRopePanel/anchorBoosterRopeSprite/anchorBoosterRopeBurningFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/anchorBoosterRopePanel/anchorBoosterRopeSprite")!=null)
      anchorBoosterRopeSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/anchorBoosterRopePanel/anchorBoosterRopeSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/anchorBoosterRopePanel")!=null)
      anchorBoosterRopePanel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/anchorBoosterRopePanel").GetComponent<UIPanel>();    

    // Reroll button contents: a gem sprite, a price label with its shadow, a text label, and then
    // the button.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/RerollGemSprite")!=null)
      rerollGemSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/RerollGemSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/RerollPriceLabel/RerollPriceShadowLabel")!=null)
      rerollPriceShadowLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/RerollPriceLabel/RerollPriceShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/RerollPriceLabel")!=null)
      rerollPriceLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/RerollPriceLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/rerollLabel")!=null)
      rerollLabel = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton/rerollLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton")!=null)
      rerollButton = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite/RerollButton").GetComponent<UIButton>();    

    // anchorBoosterSprite holds all three slots, the rope and the reroll button. If it is
    // inactive, every lookup beneath it misses.
    if (GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite")!=null)
      anchorBoosterSprite = GameObject.Find("BumperPanel/NonChallengePanel/anchorBoosterSprite").GetComponent<UISprite>();    

    // The background sprite is a sibling of anchorBoosterSprite under NonChallengePanel.
    if (GameObject.Find("BumperPanel/NonChallengePanel/BackgoundBumpSprite")!=null)
      backgoundBumpSprite = GameObject.Find("BumperPanel/NonChallengePanel/BackgoundBumpSprite").GetComponent<UISprite>();    

    // NonChallengePanel is read after all of its contents.
    if (GameObject.Find("BumperPanel/NonChallengePanel")!=null)
      nonChallengePanel = GameObject.Find("BumperPanel/NonChallengePanel").GetComponent<UIPanel>();    

    // Challenge side. Line A holds bullets 1 to 4 and line B bullets 5 to 8, and each bullet has a
    // number label. Bullets 1 to 7 also give a green sprite, while bullet 8 gives only its label
    // and sprite. A checkpoint sprite, a save progress label, three paid or ad buttons, and skip
    // and home buttons follow.
    if (GameObject.Find("BumperPanel/ChallengePanel/ChallengeBackgoundBumpSprite")!=null)
      challengeBackgoundBumpSprite = GameObject.Find("BumperPanel/ChallengePanel/ChallengeBackgoundBumpSprite").GetComponent<UISprite>();    

    // Bullet 1: the green sprite, then the number label, then the bullet sprite that holds both.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet1Sprite/CPBullet1GreenSprite")!=null)
      cPBullet1GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet1Sprite/CPBullet1GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet1Sprite/CPNum1Label")!=null)
      cPNum1Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet1Sprite/CPNum1Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet1Sprite")!=null)
      cPBullet1Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet1Sprite").GetComponent<UISprite>();    

    // Bullet 2 repeats bullet 1's three lookups.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet2Sprite/CPBullet2GreenSprite")!=null)
      cPBullet2GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet2Sprite/CPBullet2GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet2Sprite/CPNum2Label")!=null)
      cPNum2Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet2Sprite/CPNum2Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet2Sprite")!=null)
      cPBullet2Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet2Sprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet3Sprite/CPBullet3GreenSprite")!=null)
      cPBullet3GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet3Sprite/CPBullet3GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet3Sprite/CPNum3Label")!=null)
      cPNum3Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet3Sprite/CPNum3Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet3Sprite")!=null)
      cPBullet3Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet3Sprite").GetComponent<UISprite>();    

    // Bullet 4 is the last bullet on line A.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet4Sprite/CPBullet4GreenSprite")!=null)
      cPBullet4GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet4Sprite/CPBullet4GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet4Sprite/CPNum4Label")!=null)
      cPNum4Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet4Sprite/CPNum4Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet4Sprite")!=null)
      cPBullet4Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite/CPBullet4Sprite").GetComponent<UISprite>();    

    // cPLineASprite holds bullets 1 to 4 and is read after them.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite")!=null)
      cPLineASprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineASprite").GetComponent<UISprite>();    

    // Line B starts with bullet 5, using the same three-lookup shape.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet5Sprite/CPBullet5GreenSprite")!=null)
      cPBullet5GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet5Sprite/CPBullet5GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet5Sprite/CPNum5Label")!=null)
      cPNum5Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet5Sprite/CPNum5Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet5Sprite")!=null)
      cPBullet5Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet5Sprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet6Sprite/CPBullet6GreenSprite")!=null)
      cPBullet6GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet6Sprite/CPBullet6GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet6Sprite/CPNum6Label")!=null)
      cPNum6Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet6Sprite/CPNum6Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet6Sprite")!=null)
      cPBullet6Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet6Sprite").GetComponent<UISprite>();    

    // Bullet 7 is the last bullet with a green sprite lookup.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet7Sprite/CPBullet7GreenSprite")!=null)
      cPBullet7GreenSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet7Sprite/CPBullet7GreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet7Sprite/CPNum7Label")!=null)
      cPNum7Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet7Sprite/CPNum7Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet7Sprite")!=null)
      cPBullet7Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet7Sprite").GetComponent<UISprite>();    

    // For bullet 8 only the number label and the bullet sprite are fetched.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet8Sprite/CPNum8Label")!=null)
      cPNum8Label = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet8Sprite/CPNum8Label").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet8Sprite")!=null)
      cPBullet8Sprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite/CPBullet8Sprite").GetComponent<UISprite>();    

    // cPLineBSprite holds bullets 5 to 8.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite")!=null)
      cPLineBSprite = GameObject.Find("BumperPanel/ChallengePanel/CPLineBSprite").GetComponent<UISprite>();    

    // The checkpoint sprite and save progress label sit directly under ChallengePanel.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPcheckpointSprite")!=null)
      cPcheckpointSprite = GameObject.Find("BumperPanel/ChallengePanel/CPcheckpointSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPSaveProgressLabel")!=null)
      cPSaveProgressLabel = GameObject.Find("BumperPanel/ChallengePanel/CPSaveProgressLabel").GetComponent<UILabel>();    

    // The watch-ad button gives a sprite, a label and the button.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPWatchAdButton/CPWABSprite")!=null)
      cPWABSprite = GameObject.Find("BumperPanel/ChallengePanel/CPWatchAdButton/CPWABSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPWatchAdButton/CPWABLabel")!=null)
      cPWABLabel = GameObject.Find("BumperPanel/ChallengePanel/CPWatchAdButton/CPWABLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPWatchAdButton")!=null)
      cPWatchAdButton = GameObject.Find("BumperPanel/ChallengePanel/CPWatchAdButton").GetComponent<UIButton>();    

    // The pay-gems button gives a label, a sprite and the button. Here the label is fetched before
    // the sprite.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPPayGemsButton/CPPGBLabel")!=null)
      cPPGBLabel = GameObject.Find("BumperPanel/ChallengePanel/CPPayGemsButton/CPPGBLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPPayGemsButton/CPPGBSprite")!=null)
      cPPGBSprite = GameObject.Find("BumperPanel/ChallengePanel/CPPayGemsButton/CPPGBSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPPayGemsButton")!=null)
      cPPayGemsButton = GameObject.Find("BumperPanel/ChallengePanel/CPPayGemsButton").GetComponent<UIButton>();    

    // The buy-forever checkpoint button gives two banner sprites, a text label and the button.
    if (GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton/CPBFCBannersBGSprite")!=null)
      cPBFCBannersBGSprite = GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton/CPBFCBannersBGSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton/CPBFCBannersSprite")!=null)
      cPBFCBannersSprite = GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton/CPBFCBannersSprite").GetComponent<UISprite>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton/CPBFCTextLabel")!=null)
      cPBFCTextLabel = GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton/CPBFCTextLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton")!=null)
      cPBuyForeverCheckPointButton = GameObject.Find("BumperPanel/ChallengePanel/CPBuyForeverCheckPointButton").GetComponent<UIButton>();    

    // The challenge skip button and its label.
    if (GameObject.Find("BumperPanel/ChallengePanel/ChallengeSkipButton/ChallengeSkipLabel")!=null)
      challengeSkipLabel = GameObject.Find("BumperPanel/ChallengePanel/ChallengeSkipButton/ChallengeSkipLabel").GetComponent<UILabel>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/ChallengeSkipButton")!=null)
      challengeSkipButton = GameObject.Find("BumperPanel/ChallengePanel/ChallengeSkipButton").GetComponent<UIButton>();    

    // ChallengeHomeSpriteButton is a UIButton nested inside ChallengeHomeButton, another UIButton.
    // Both are kept.
    if (GameObject.Find("BumperPanel/ChallengePanel/ChallengeHomeButton/ChallengeHomeSpriteButton")!=null)
      challengeHomeSpriteButton = GameObject.Find("BumperPanel/ChallengePanel/ChallengeHomeButton/ChallengeHomeSpriteButton").GetComponent<UIButton>();    

    if (GameObject.Find("BumperPanel/ChallengePanel/ChallengeHomeButton")!=null)
      challengeHomeButton = GameObject.Find("BumperPanel/ChallengePanel/ChallengeHomeButton").GetComponent<UIButton>();    

    // ChallengePanel is read after all of its children.
    if (GameObject.Find("BumperPanel/ChallengePanel")!=null)
      challengePanel = GameObject.Find("BumperPanel/ChallengePanel").GetComponent<UIPanel>();    

    // BumperPanel is the root of both the challenge and non-challenge trees. If it is inactive,
    // the whole bumper group misses.
    if (GameObject.Find("BumperPanel")!=null)
      bumperPanel = GameObject.Find("BumperPanel").GetComponent<UIPanel>();    

    // The debug panel gives one label and the panel.
    if (GameObject.Find("DebugPanel/DebugLabel")!=null)
      debugLabel = GameObject.Find("DebugPanel/DebugLabel").GetComponent<UILabel>();    

    if (GameObject.Find("DebugPanel")!=null)
      debugPanel = GameObject.Find("DebugPanel").GetComponent<UIPanel>();    

    // Money panel: the coin side and the gem side each give a plus sprite, a count label, a shine
    // effect and the container sprite. anchorMoneyPanelSprite holds both sides.
    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite/anchorMoneyPanelCoinPlusSprite")!=null)
      anchorMoneyPanelCoinPlusSprite = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite/anchorMoneyPanelCoinPlusSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite/anchorMoneyPanelCoinCoinLabel")!=null)
      anchorMoneyPanelCoinCoinLabel = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite/anchorMoneyPanelCoinCoinLabel").GetComponent<UILabel>();    

    // shinyCoinFX is a ParticleSystem beside the coin label and plus sprite.
    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite/shinyCoinFX")!=null)
      shinyCoinFX = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite/shinyCoinFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite")!=null)
      anchorMoneyPanelCoinSprite = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelCoinSprite").GetComponent<UISprite>();    

    // The gem side mirrors the coin side, with Gem in place of Coin.
    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite/anchorMoneyPanelGemPlusSprite")!=null)
      anchorMoneyPanelGemPlusSprite = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite/anchorMoneyPanelGemPlusSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite/anchorMoneyPanelGemGemLabel")!=null)
      anchorMoneyPanelGemGemLabel = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite/anchorMoneyPanelGemGemLabel").GetComponent<UILabel>();    

    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite/shinyGemFX")!=null)
      shinyGemFX = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite/shinyGemFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite")!=null)
      anchorMoneyPanelGemSprite = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite/anchorMoneyPanelGemSprite").GetComponent<UISprite>();    

    // anchorMoneyPanelSprite is read after both sides, and MoneyPanel after it.
    if (GameObject.Find("MoneyPanel/anchorMoneyPanelSprite")!=null)
      anchorMoneyPanelSprite = GameObject.Find("MoneyPanel/anchorMoneyPanelSprite").GetComponent<UISprite>();    

    if (GameObject.Find("MoneyPanel")!=null)
      moneyPanel = GameObject.Find("MoneyPanel").GetComponent<UIPanel>();    

    // Facebook leaderboard: facebookLeaderboardUIGrid is fetched as a UIGrid. Grid_50, a sibling
    // under the same scroll view, is kept as a GameObject in grid_50.
    if (GameObject.Find("FacebookLeaderboardPanel/CloseFacebookLeaderboardButton")!=null)
      closeFacebookLeaderboardButton = GameObject.Find("FacebookLeaderboardPanel/CloseFacebookLeaderboardButton").GetComponent<UIButton>();    

    if (GameObject.Find("FacebookLeaderboardPanel/FacebookLeaderboardScrollView/FacebookLeaderboardUIGrid")!=null)
      facebookLeaderboardUIGrid = GameObject.Find("FacebookLeaderboardPanel/FacebookLeaderboardScrollView/FacebookLeaderboardUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("FacebookLeaderboardPanel/FacebookLeaderboardScrollView/Grid_50")!=null)
      grid_50 = GameObject.Find("FacebookLeaderboardPanel/FacebookLeaderboardScrollView/Grid_50");    

    // The scroll view holds both grid objects above.
    if (GameObject.Find("FacebookLeaderboardPanel/FacebookLeaderboardScrollView")!=null)
      facebookLeaderboardScrollView = GameObject.Find("FacebookLeaderboardPanel/FacebookLeaderboardScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("FacebookLeaderboardPanel")!=null)
      facebookLeaderboardPanel = GameObject.Find("FacebookLeaderboardPanel").GetComponent<UIPanel>();    

    // The tutorial panel gives one label and the panel.
    if (GameObject.Find("TutoPanel/TutoPanelLabel")!=null)
      tutoPanelLabel = GameObject.Find("TutoPanel/TutoPanelLabel").GetComponent<UILabel>();    

    if (GameObject.Find("TutoPanel")!=null)
      tutoPanel = GameObject.Find("TutoPanel").GetComponent<UIPanel>();    

    // achvPanelTitleLabelShadow keeps the GameObject, not a UILabel, even though its parent title
    // label is stored as a UILabel.
    if (GameObject.Find("AchievementPanel/AchvPanelTitleLabel/AchvPanelTitleLabelShadow")!=null)
      achvPanelTitleLabelShadow = GameObject.Find("AchievementPanel/AchvPanelTitleLabel/AchvPanelTitleLabelShadow");    

    if (GameObject.Find("AchievementPanel/AchvPanelTitleLabel")!=null)
      achvPanelTitleLabel = GameObject.Find("AchievementPanel/AchvPanelTitleLabel").GetComponent<UILabel>();    

    if (GameObject.Find("AchievementPanel/HomeAchvButton")!=null)
      homeAchvButton = GameObject.Find("AchievementPanel/HomeAchvButton").GetComponent<UIButton>();    

    // Three achievement labels are looked up, but only Achv1Panel and its bar sprite have panel
    // lookups here.
    if (GameObject.Find("AchievementPanel/Achv1Label")!=null)
      achv1Label = GameObject.Find("AchievementPanel/Achv1Label").GetComponent<UILabel>();    

    if (GameObject.Find("AchievementPanel/Achv2Label")!=null)
      achv2Label = GameObject.Find("AchievementPanel/Achv2Label").GetComponent<UILabel>();    

    if (GameObject.Find("AchievementPanel/Achv3Label")!=null)
      achv3Label = GameObject.Find("AchievementPanel/Achv3Label").GetComponent<UILabel>();    

    if (GameObject.Find("AchievementPanel/Achv1Panel/Achv1BarSprite")!=null)
      achv1BarSprite = GameObject.Find("AchievementPanel/Achv1Panel/Achv1BarSprite").GetComponent<UISprite>();    

    if (GameObject.Find("AchievementPanel/Achv1Panel")!=null)
      achv1Panel = GameObject.Find("AchievementPanel/Achv1Panel").GetComponent<UIPanel>();    

    // AchievementPanel is read after its contents.
    if (GameObject.Find("AchievementPanel")!=null)
      achievementPanel = GameObject.Find("AchievementPanel").GetComponent<UIPanel>();    

    // Shop title labels come first. shopTitleLeftSpite and shopTitleRightSpite are kept as
    // GameObjects, and their path segments must match the scene names as written.
    if (GameObject.Find("ShopPanel/ShopTitleLabel")!=null)
      shopTitleLabel = GameObject.Find("ShopPanel/ShopTitleLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/ShopTitleOmbreLabel")!=null)
      shopTitleOmbreLabel = GameObject.Find("ShopPanel/ShopTitleOmbreLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/ShopTitleLeftSpite")!=null)
      shopTitleLeftSpite = GameObject.Find("ShopPanel/ShopTitleLeftSpite");    

    if (GameObject.Find("ShopPanel/ShopTitleRightSpite")!=null)
      shopTitleRightSpite = GameObject.Find("ShopPanel/ShopTitleRightSpite");    

    // Four shop tabs follow: Promo, Gems, Packs and Other. Each gives two labels and its button.
    if (GameObject.Find("ShopPanel/PromoButton/PromoLabel")!=null)
      promoLabel = GameObject.Find("ShopPanel/PromoButton/PromoLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/PromoButton/PromoShadowLabel")!=null)
      promoShadowLabel = GameObject.Find("ShopPanel/PromoButton/PromoShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/PromoButton")!=null)
      promoButton = GameObject.Find("ShopPanel/PromoButton").GetComponent<UIButton>();    

    // In the Gems tab the shadow label is fetched before the plain label.
    if (GameObject.Find("ShopPanel/GemsButton/GemsShadowLabel")!=null)
      gemsShadowLabel = GameObject.Find("ShopPanel/GemsButton/GemsShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/GemsButton/GemsLabel")!=null)
      gemsLabel = GameObject.Find("ShopPanel/GemsButton/GemsLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/GemsButton")!=null)
      gemsButton = GameObject.Find("ShopPanel/GemsButton").GetComponent<UIButton>();    

    if (GameObject.Find("ShopPanel/PacksButton/PacksLabel")!=null)
      packsLabel = GameObject.Find("ShopPanel/PacksButton/PacksLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/PacksButton/PacksShadowLabel")!=null)
      packsShadowLabel = GameObject.Find("ShopPanel/PacksButton/PacksShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/PacksButton")!=null)
      packsButton = GameObject.Find("ShopPanel/PacksButton").GetComponent<UIButton>();    

    // The Other tab, like the Gems tab, fetches its shadow label first.
    if (GameObject.Find("ShopPanel/OtherButton/OtherShadowLabel")!=null)
      otherShadowLabel = GameObject.Find("ShopPanel/OtherButton/OtherShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/OtherButton/OtherLabel")!=null)
      otherLabel = GameObject.Find("ShopPanel/OtherButton/OtherLabel").GetComponent<UILabel>();    

    if (GameObject.Find("ShopPanel/OtherButton")!=null)
      otherButton = GameObject.Find("ShopPanel/OtherButton").GetComponent<UIButton>();    

    // The arrow sprite and the back button are direct children of ShopPanel.
    if (GameObject.Find("ShopPanel/ArrowSprite")!=null)
      arrowSprite = GameObject.Find("ShopPanel/ArrowSprite").GetComponent<UISprite>();    

    if (GameObject.Find("ShopPanel/BackToMainMenuButton")!=null)
      backToMainMenuButton = GameObject.Find("ShopPanel/BackToMainMenuButton").GetComponent<UIButton>();    

    // Each of the four shop sections then gives its UIGrid, the UIScrollView holding it and the
    // UIPanel around that, in the order Promo, Gems, Packs, Other.
    if (GameObject.Find("ShopPanel/PromoButtonsPanel/PromoScrollView/PromoUIGrid")!=null)
      promoUIGrid = GameObject.Find("ShopPanel/PromoButtonsPanel/PromoScrollView/PromoUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("ShopPanel/PromoButtonsPanel/PromoScrollView")!=null)
      promoScrollView = GameObject.Find("ShopPanel/PromoButtonsPanel/PromoScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("ShopPanel/PromoButtonsPanel")!=null)
      promoButtonsPanel = GameObject.Find("ShopPanel/PromoButtonsPanel").GetComponent<UIPanel>();    

    // The Gems section uses the same grid, scroll view, panel chain as Promo.
    if (GameObject.Find("ShopPanel/GemsButtonsPanel/GemsScrollView/GemsUIGrid")!=null)
      gemsUIGrid = GameObject.Find("ShopPanel/GemsButtonsPanel/GemsScrollView/GemsUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("ShopPanel/GemsButtonsPanel/GemsScrollView")!=null)
      gemsScrollView = GameObject.Find("ShopPanel/GemsButtonsPanel/GemsScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("ShopPanel/GemsButtonsPanel")!=null)
      gemsButtonsPanel = GameObject.Find("ShopPanel/GemsButtonsPanel").GetComponent<UIPanel>();    

    // The Packs section follows the same chain.
    if (GameObject.Find("ShopPanel/PacksButtonsPanel/PacksScrollView/PacksUIGrid")!=null)
      packsUIGrid = GameObject.Find("ShopPanel/PacksButtonsPanel/PacksScrollView/PacksUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("ShopPanel/PacksButtonsPanel/PacksScrollView")!=null)
      packsScrollView = GameObject.Find("ShopPanel/PacksButtonsPanel/PacksScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("ShopPanel/PacksButtonsPanel")!=null)
      packsButtonsPanel = GameObject.Find("ShopPanel/PacksButtonsPanel").GetComponent<UIPanel>();    

    // The Other section is the last of the four.
    if (GameObject.Find("ShopPanel/OtherButtonsPanel/OtherScrollView/OtherUIGrid")!=null)
      otherUIGrid = GameObject.Find("ShopPanel/OtherButtonsPanel/OtherScrollView/OtherUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("ShopPanel/OtherButtonsPanel/OtherScrollView")!=null)
      otherScrollView = GameObject.Find("ShopPanel/OtherButtonsPanel/OtherScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("ShopPanel/OtherButtonsPanel")!=null)
      otherButtonsPanel = GameObject.Find("ShopPanel/OtherButtonsPanel").GetComponent<UIPanel>();    

    // ShopPanel is read after all four sections and tabs.
    if (GameObject.Find("ShopPanel")!=null)
      shopPanel = GameObject.Find("ShopPanel").GetComponent<UIPanel>();    

    // Character panel group: a label, the character grid and its scroll view, name and quest
    // labels, selectors, go and infinite-run buttons, the buy panel, a back button, quest rows and
    // the quest panel.
    if (GameObject.Find("CharacterPanel/NopeLabel")!=null)
      nopeLabel = GameObject.Find("CharacterPanel/NopeLabel").GetComponent<UILabel>();    

    // The character grid is fetched as UIGrid from inside ScrollView, which is stored as
    // UIScrollView in scrollView.
    if (GameObject.Find("CharacterPanel/ScrollView/UIWrapContentCharsUIGrid")!=null)
      uIWrapContentCharsUIGrid = GameObject.Find("CharacterPanel/ScrollView/UIWrapContentCharsUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("CharacterPanel/ScrollView")!=null)
      scrollView = GameObject.Find("CharacterPanel/ScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("CharacterPanel/CharacterNameLabel")!=null)
      characterNameLabel = GameObject.Find("CharacterPanel/CharacterNameLabel").GetComponent<UILabel>();    

    // QuestNameLabel is a child of QuestListButton.
    if (GameObject.Find("CharacterPanel/QuestListButton/QuestNameLabel")!=null)
      questNameLabel = GameObject.Find("CharacterPanel/QuestListButton/QuestNameLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/QuestListButton")!=null)
      questListButton = GameObject.Find("CharacterPanel/QuestListButton").GetComponent<UIButton>();    

    if (GameObject.Find("CharacterPanel/CharSelectorSprite")!=null)
      charSelectorSprite = GameObject.Find("CharacterPanel/CharSelectorSprite").GetComponent<UISprite>();    

    // The go button uses the button, label, shadow label nesting.
    if (GameObject.Find("CharacterPanel/CharacterGoButton/CharacterGoLabel/CharacterGoShadowLabel")!=null)
      characterGoShadowLabel = GameObject.Find("CharacterPanel/CharacterGoButton/CharacterGoLabel/CharacterGoShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/CharacterGoButton/CharacterGoLabel")!=null)
      characterGoLabel = GameObject.Find("CharacterPanel/CharacterGoButton/CharacterGoLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/CharacterGoButton")!=null)
      characterGoButton = GameObject.Find("CharacterPanel/CharacterGoButton").GetComponent<UIButton>();    

    // The infinite-run button has the same three-level nesting as the go button.
    if (GameObject.Find("CharacterPanel/CharacterInfiniteRunButton/CharacterInfiniteRunLabel/CharacterInfiniteRunShadowLabel")!=null)
      characterInfiniteRunShadowLabel = GameObject.Find("CharacterPanel/CharacterInfiniteRunButton/CharacterInfiniteRunLabel/CharacterInfiniteRunShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/CharacterInfiniteRunButton/CharacterInfiniteRunLabel")!=null)
      characterInfiniteRunLabel = GameObject.Find("CharacterPanel/CharacterInfiniteRunButton/CharacterInfiniteRunLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/CharacterInfiniteRunButton")!=null)
      characterInfiniteRunButton = GameObject.Find("CharacterPanel/CharacterInfiniteRunButton").GetComponent<UIButton>();    

    // The buy button, inside ButtonBuyPanel, gives two price labels and a gem sprite.
    if (GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton/CharacterPriceLabel")!=null)
      characterPriceLabel = GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton/CharacterPriceLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton/CharacterPriceOmbreLabel")!=null)
      characterPriceOmbreLabel = GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton/CharacterPriceOmbreLabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton/GemsBuyCharacterSprite")!=null)
      gemsBuyCharacterSprite = GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton/GemsBuyCharacterSprite").GetComponent<UISprite>();    

    if (GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton")!=null)
      buyCharacterButton = GameObject.Find("CharacterPanel/ButtonBuyPanel/BuyCharacterButton").GetComponent<UIButton>();    

    // uISpriteChangerButtonSprite is a UISprite that is a sibling of BuyCharacterButton.
    if (GameObject.Find("CharacterPanel/ButtonBuyPanel/UISpriteChangerButtonSprite")!=null)
      uISpriteChangerButtonSprite = GameObject.Find("CharacterPanel/ButtonBuyPanel/UISpriteChangerButtonSprite").GetComponent<UISprite>();    

    if (GameObject.Find("CharacterPanel/ButtonBuyPanel")!=null)
      buttonBuyPanel = GameObject.Find("CharacterPanel/ButtonBuyPanel").GetComponent<UIPanel>();    

    // The back button and the arrow selector sprite are direct children of CharacterPanel.
    if (GameObject.Find("CharacterPanel/CharacterBackButton")!=null)
      characterBackButton = GameObject.Find("CharacterPanel/CharacterBackButton").GetComponent<UIButton>();    

    if (GameObject.Find("CharacterPanel/ArrowSelectorSprite")!=null)
      arrowSelectorSprite = GameObject.Find("CharacterPanel/ArrowSelectorSprite").GetComponent<UISprite>();    

    // Fifty-one quest rows follow, QuestLabel000 to QuestLabel050, each stored as a GameObject in
    // its own field rather than in an array. The suffix has three zero-padded digits, so a scene
    // object named QuestLabel51 would not be found by any of these paths.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel000")!=null)
      questLabel000 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel000");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel001")!=null)
      questLabel001 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel001");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel002")!=null)
      questLabel002 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel002");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel003")!=null)
      questLabel003 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel003");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel004")!=null)
      questLabel004 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel004");    

    // Every row shares the same path prefix up to UIWrapContentCharsQuestUIGrid. Only the last
    // segment changes.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel005")!=null)
      questLabel005 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel005");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel006")!=null)
      questLabel006 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel006");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel007")!=null)
      questLabel007 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel007");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel008")!=null)
      questLabel008 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel008");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel009")!=null)
      questLabel009 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel009");    

    // If that grid or any of its four ancestors is inactive, all fifty-one rows miss together and
    // keep their earlier values.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel010")!=null)
      questLabel010 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel010");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel011")!=null)
      questLabel011 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel011");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel012")!=null)
      questLabel012 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel012");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel013")!=null)
      questLabel013 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel013");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel014")!=null)
      questLabel014 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel014");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel015")!=null)
      questLabel015 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel015");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel016")!=null)
      questLabel016 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel016");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel017")!=null)
      questLabel017 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel017");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel018")!=null)
      questLabel018 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel018");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel019")!=null)
      questLabel019 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel019");    

    // Row 020: each row is searched twice like every other lookup, so this list alone runs over a
    // hundred scene searches.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel020")!=null)
      questLabel020 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel020");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel021")!=null)
      questLabel021 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel021");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel022")!=null)
      questLabel022 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel022");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel023")!=null)
      questLabel023 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel023");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel024")!=null)
      questLabel024 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel024");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel025")!=null)
      questLabel025 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel025");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel026")!=null)
      questLabel026 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel026");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel027")!=null)
      questLabel027 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel027");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel028")!=null)
      questLabel028 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel028");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel029")!=null)
      questLabel029 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel029");    

    // Rows keep their fixed order in the fields, whatever order the objects have under the grid.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel030")!=null)
      questLabel030 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel030");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel031")!=null)
      questLabel031 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel031");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel032")!=null)
      questLabel032 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel032");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel033")!=null)
      questLabel033 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel033");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel034")!=null)
      questLabel034 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel034");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel035")!=null)
      questLabel035 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel035");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel036")!=null)
      questLabel036 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel036");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel037")!=null)
      questLabel037 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel037");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel038")!=null)
      questLabel038 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel038");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel039")!=null)
      questLabel039 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel039");    

    // Row 040: the remaining rows up to 050 follow the same pattern.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel040")!=null)
      questLabel040 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel040");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel041")!=null)
      questLabel041 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel041");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel042")!=null)
      questLabel042 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel042");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel043")!=null)
      questLabel043 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel043");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel044")!=null)
      questLabel044 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel044");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel045")!=null)
      questLabel045 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel045");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel046")!=null)
      questLabel046 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel046");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel047")!=null)
      questLabel047 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel047");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel048")!=null)
      questLabel048 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel048");    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel049")!=null)
      questLabel049 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel049");    

    // QuestLabel050 is the last row looked up. A row added beyond it in the scene gets no field
    // here.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel050")!=null)
      questLabel050 = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid/QuestLabel050");    

    // The quest grid is fetched as UIGrid after all of its rows. Its scroll view and background
    // sprite follow.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid")!=null)
      uIWrapContentCharsQuestUIGrid = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView/UIWrapContentCharsQuestUIGrid").GetComponent<UIGrid>();    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView")!=null)
      characterQuestScrollView = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite/CharacterQuestScrollView").GetComponent<UIScrollView>();    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite")!=null)
      characterQuestBackgroundSprite = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestBackgroundSprite").GetComponent<UISprite>();    

    // The quests back button is a direct child of CharacterQuestPanel, beside the background
    // sprite.
    if (GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestsBackButton")!=null)
      characterQuestsBackButton = GameObject.Find("CharacterPanel/CharacterQuestPanel/CharacterQuestsBackButton").GetComponent<UIButton>();    

    if (GameObject.Find("CharacterPanel/CharacterQuestPanel")!=null)
      characterQuestPanel = GameObject.Find("CharacterPanel/CharacterQuestPanel").GetComponent<UIPanel>();    

    // cameraCharacterShop keeps the GameObject found under CharacterPanel.
    if (GameObject.Find("CharacterPanel/CameraCharacterShop")!=null)
      cameraCharacterShop = GameObject.Find("CharacterPanel/CameraCharacterShop");    

    // CharacterPanel is read after all of its contents.
    if (GameObject.Find("CharacterPanel")!=null)
      characterPanel = GameObject.Find("CharacterPanel").GetComponent<UIPanel>();    

    // Independent pop-up: two background sprites, a picture container panel and
    // CharacterANDBumpMenuTypePanel with price labels, buy, shop and back buttons and a title.
    if (GameObject.Find("IndependentPopUpPanel/BackgroundIndepentTransparentSprite")!=null)
      backgroundIndepentTransparentSprite = GameObject.Find("IndependentPopUpPanel/BackgroundIndepentTransparentSprite").GetComponent<UISprite>();    

    if (GameObject.Find("IndependentPopUpPanel/BackgroundIndepentSprite")!=null)
      backgroundIndepentSprite = GameObject.Find("IndependentPopUpPanel/BackgroundIndepentSprite").GetComponent<UISprite>();    

    if (GameObject.Find("IndependentPopUpPanel/PictureContainerPanel")!=null)
      pictureContainerPanel = GameObject.Find("IndependentPopUpPanel/PictureContainerPanel").GetComponent<UIPanel>();    

    // The child panel name CharacterANDBumpMenuTypePanel also appears under HalloweenPopUpPanel
    // and ChristmasPopUpPanel. The first segment of each path keeps these apart.
    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/priceIndependentBGLabel")!=null)
      priceIndependentBGLabel = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/priceIndependentBGLabel").GetComponent<UILabel>();    

    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/priceIndependentLabel")!=null)
      priceIndependentLabel = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/priceIndependentLabel").GetComponent<UILabel>();    

    // The buy button's label is fetched before the button.
    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/BuyIndependentButton/BuyIndependentButtonLabel")!=null)
      buyIndependentButtonLabel = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/BuyIndependentButton/BuyIndependentButtonLabel").GetComponent<UILabel>();    

    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/BuyIndependentButton")!=null)
      buyIndependentButton = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/BuyIndependentButton").GetComponent<UIButton>();    

    // The shop button gives its sprite and then itself.
    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/GoToShopIndependentButton/GoToShopIndependentSprite")!=null)
      goToShopIndependentSprite = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/GoToShopIndependentButton/GoToShopIndependentSprite").GetComponent<UISprite>();    

    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/GoToShopIndependentButton")!=null)
      goToShopIndependentButton = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/GoToShopIndependentButton").GetComponent<UIButton>();    

    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/GoBackToCharacterIndependentButton")!=null)
      goBackToCharacterIndependentButton = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/GoBackToCharacterIndependentButton").GetComponent<UIButton>();    

    // The title shadow label is a child of the title label.
    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/TitleCharacterMenuTypeLabel/TitleCharacterMenuTypeShadowLabel")!=null)
      titleCharacterMenuTypeShadowLabel = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/TitleCharacterMenuTypeLabel/TitleCharacterMenuTypeShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/TitleCharacterMenuTypeLabel")!=null)
      titleCharacterMenuTypeLabel = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel/TitleCharacterMenuTypeLabel").GetComponent<UILabel>();    

    if (GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel")!=null)
      characterANDBumpMenuTypePanel = GameObject.Find("IndependentPopUpPanel/CharacterANDBumpMenuTypePanel").GetComponent<UIPanel>();    

    // IndependentPopUpPanel is read after all of its contents.
    if (GameObject.Find("IndependentPopUpPanel")!=null)
      independentPopUpPanel = GameObject.Find("IndependentPopUpPanel").GetComponent<UIPanel>();    

    // Looked up only while GV._halloweenEvent is true. The panel, buy button and close button come
    // from HalloweenPopUpPanel, and none of them is moved. This group fetches the panel before its
    // children.
    if(GV._halloweenEvent)
    {
      if (GameObject.Find("HalloweenPopUpPanel")!=null)
        halloweenPopUpPanel = GameObject.Find("HalloweenPopUpPanel").GetComponent<UIPanel>();    

      if (GameObject.Find("HalloweenPopUpPanel/CharacterANDBumpMenuTypePanel/BuyHalloweenButton")!=null)
        halloweenBuyButton = GameObject.Find("HalloweenPopUpPanel/CharacterANDBumpMenuTypePanel/BuyHalloweenButton").GetComponent<UIButton>();    

      if (GameObject.Find("HalloweenPopUpPanel/CharacterANDBumpMenuTypePanel/CloseHalloweenButton")!=null)
        halloweenCloseButton = GameObject.Find("HalloweenPopUpPanel/CharacterANDBumpMenuTypePanel/CloseHalloweenButton").GetComponent<UIButton>();    
    }

    // The Christmas pop-up mirrors the Halloween one under GV._christmasEvent. With the flag off,
    // these three fields are left untouched.
    if(GV._christmasEvent)
    {
      if (GameObject.Find("ChristmasPopUpPanel")!=null)
        christmasPopUpPanel = GameObject.Find("ChristmasPopUpPanel").GetComponent<UIPanel>();    

      if (GameObject.Find("ChristmasPopUpPanel/CharacterANDBumpMenuTypePanel/BuyChristmasButton")!=null)
        christmasBuyButton = GameObject.Find("ChristmasPopUpPanel/CharacterANDBumpMenuTypePanel/BuyChristmasButton").GetComponent<UIButton>();    

      if (GameObject.Find("ChristmasPopUpPanel/CharacterANDBumpMenuTypePanel/CloseChristmasButton")!=null)
        christmasCloseButton = GameObject.Find("ChristmasPopUpPanel/CharacterANDBumpMenuTypePanel/CloseChristmasButton").GetComponent<UIButton>();    
    }

    // Pause panel: a background, a world label with its shadow, a line sprite, and meters and coin
    // labels. It also holds start, extra life, home and restart buttons.
    if (GameObject.Find("PausePanel/BackgroundPauseSprite")!=null)
      backgroundPauseSprite = GameObject.Find("PausePanel/BackgroundPauseSprite").GetComponent<UISprite>();    

    if (GameObject.Find("PausePanel/PauseWorldLabel/PauseWorldShadowLabel")!=null)
      pauseWorldShadowLabel = GameObject.Find("PausePanel/PauseWorldLabel/PauseWorldShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("PausePanel/PauseWorldLabel")!=null)
      pauseWorldLabel = GameObject.Find("PausePanel/PauseWorldLabel").GetComponent<UILabel>();    

    if (GameObject.Find("PausePanel/PauseLineSprite")!=null)
      pauseLineSprite = GameObject.Find("PausePanel/PauseLineSprite").GetComponent<UISprite>();    

    // The meters label is a direct child of PausePanel.
    if (GameObject.Find("PausePanel/pauseMetersLabel")!=null)
      pauseMetersLabel = GameObject.Find("PausePanel/pauseMetersLabel").GetComponent<UILabel>();    

    // The pause start button uses the three-level button, label, shadow nesting.
    if (GameObject.Find("PausePanel/PauseStartButton/PauseStartLabel/PauseStartShadowLabel")!=null)
      pauseStartShadowLabel = GameObject.Find("PausePanel/PauseStartButton/PauseStartLabel/PauseStartShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("PausePanel/PauseStartButton/PauseStartLabel")!=null)
      pauseStartLabel = GameObject.Find("PausePanel/PauseStartButton/PauseStartLabel").GetComponent<UILabel>();    

    if (GameObject.Find("PausePanel/PauseStartButton")!=null)
      pauseStartButton = GameObject.Find("PausePanel/PauseStartButton").GetComponent<UIButton>();    

    if (GameObject.Find("PausePanel/PauseCoinsNbLabel")!=null)
      pauseCoinsNbLabel = GameObject.Find("PausePanel/PauseCoinsNbLabel").GetComponent<UILabel>();    

    // The extra life button gives a sprite and a label with its shadow.
    if (GameObject.Find("PausePanel/PauseExtralifeButton/PauseExtralifeSprite")!=null)
      pauseExtralifeSprite = GameObject.Find("PausePanel/PauseExtralifeButton/PauseExtralifeSprite").GetComponent<UISprite>();    

    if (GameObject.Find("PausePanel/PauseExtralifeButton/PauseExtralifeLabel/PauseExtralifeShadowLabel")!=null)
      pauseExtralifeShadowLabel = GameObject.Find("PausePanel/PauseExtralifeButton/PauseExtralifeLabel/PauseExtralifeShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("PausePanel/PauseExtralifeButton/PauseExtralifeLabel")!=null)
      pauseExtralifeLabel = GameObject.Find("PausePanel/PauseExtralifeButton/PauseExtralifeLabel").GetComponent<UILabel>();    

    if (GameObject.Find("PausePanel/PauseExtralifeButton")!=null)
      pauseExtralifeButton = GameObject.Find("PausePanel/PauseExtralifeButton").GetComponent<UIButton>();    

    // The home and restart buttons each give a sprite child and themselves. The restart sprite's
    // field name copies its scene name.
    if (GameObject.Find("PausePanel/PauseHomeButton/PauseHomeSprite")!=null)
      pauseHomeSprite = GameObject.Find("PausePanel/PauseHomeButton/PauseHomeSprite").GetComponent<UISprite>();    

    if (GameObject.Find("PausePanel/PauseHomeButton")!=null)
      pauseHomeButton = GameObject.Find("PausePanel/PauseHomeButton").GetComponent<UIButton>();    

    if (GameObject.Find("PausePanel/PauseRestartButton/PauserestartSprite")!=null)
      pauserestartSprite = GameObject.Find("PausePanel/PauseRestartButton/PauserestartSprite").GetComponent<UISprite>();    

    if (GameObject.Find("PausePanel/PauseRestartButton")!=null)
      pauseRestartButton = GameObject.Find("PausePanel/PauseRestartButton").GetComponent<UIButton>();    

    // PausePanel is read after all of its contents.
    if (GameObject.Find("PausePanel")!=null)
      pausePanel = GameObject.Find("PausePanel").GetComponent<UIPanel>();    

    // Options panel: back button, title, music and SFX toggles, language arrows, platform and
    // social buttons, restore, credits, achievements and leaderboard buttons, graphics quality
    // buttons and the panel.
    if (GameObject.Find("OptionPanel/OptionBackButton")!=null)
      optionBackButton = GameObject.Find("OptionPanel/OptionBackButton").GetComponent<UIButton>();    

    // The two title side objects are kept as GameObjects under OptionTitleLabel.
    if (GameObject.Find("OptionPanel/OptionTitleLabel/OptionTitleRightSpite")!=null)
      optionTitleRightSpite = GameObject.Find("OptionPanel/OptionTitleLabel/OptionTitleRightSpite");    

    if (GameObject.Find("OptionPanel/OptionTitleLabel/OptionTitleLeftSpite")!=null)
      optionTitleLeftSpite = GameObject.Find("OptionPanel/OptionTitleLabel/OptionTitleLeftSpite");    

    if (GameObject.Find("OptionPanel/OptionTitleLabel/OptionTitleShadowLabel")!=null)
      optionTitleShadowLabel = GameObject.Find("OptionPanel/OptionTitleLabel/OptionTitleShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/OptionTitleLabel")!=null)
      optionTitleLabel = GameObject.Find("OptionPanel/OptionTitleLabel").GetComponent<UILabel>();    

    // Music and SFX each give a toggle button, an on-state sprite and the label that holds them.
    if (GameObject.Find("OptionPanel/MusicLabel/MusicButton")!=null)
      musicButton = GameObject.Find("OptionPanel/MusicLabel/MusicButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/MusicLabel/MusicOnSprite")!=null)
      musicOnSprite = GameObject.Find("OptionPanel/MusicLabel/MusicOnSprite").GetComponent<UISprite>();    

    if (GameObject.Find("OptionPanel/MusicLabel")!=null)
      musicLabel = GameObject.Find("OptionPanel/MusicLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/SFXLabel/SFXButton")!=null)
      sFXButton = GameObject.Find("OptionPanel/SFXLabel/SFXButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/SFXLabel/SFXOnSprite")!=null)
      sFXOnSprite = GameObject.Find("OptionPanel/SFXLabel/SFXOnSprite").GetComponent<UISprite>();    

    if (GameObject.Find("OptionPanel/SFXLabel")!=null)
      sFXLabel = GameObject.Find("OptionPanel/SFXLabel").GetComponent<UILabel>();    

    // The next and previous language buttons are children of LanguageLabel.
    if (GameObject.Find("OptionPanel/LanguageLabel/NextLangButton")!=null)
      nextLangButton = GameObject.Find("OptionPanel/LanguageLabel/NextLangButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/LanguageLabel/PreviousLangButton")!=null)
      previousLangButton = GameObject.Find("OptionPanel/LanguageLabel/PreviousLangButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/LanguageLabel")!=null)
      languageLabel = GameObject.Find("OptionPanel/LanguageLabel").GetComponent<UILabel>();    

    // The Game Center button stands alone. The Facebook button also gives its label.
    if (GameObject.Find("OptionPanel/GameCenterButton")!=null)
      gameCenterButton = GameObject.Find("OptionPanel/GameCenterButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/FacebookButton/FacebookLabel")!=null)
      facebookLabel = GameObject.Find("OptionPanel/FacebookButton/FacebookLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/FacebookButton")!=null)
      facebookButton = GameObject.Find("OptionPanel/FacebookButton").GetComponent<UIButton>();    

    // RestoreButton is a child of RestoreLabel. That is the reverse of the credit pair below,
    // where the label sits inside the button.
    if (GameObject.Find("OptionPanel/RestoreLabel/RestoreButton")!=null)
      restoreButton = GameObject.Find("OptionPanel/RestoreLabel/RestoreButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/RestoreLabel")!=null)
      restoreLabel = GameObject.Find("OptionPanel/RestoreLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/CreditButton/CreditLabel")!=null)
      creditLabel = GameObject.Find("OptionPanel/CreditButton/CreditLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/CreditButton")!=null)
      creditButton = GameObject.Find("OptionPanel/CreditButton").GetComponent<UIButton>();    

    // The achievements and leaderboard buttons are direct children of OptionPanel.
    if (GameObject.Find("OptionPanel/AchievementsOPTButton")!=null)
      achievementsOPTButton = GameObject.Find("OptionPanel/AchievementsOPTButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/LeaderBoardOPTButton")!=null)
      leaderBoardOPTButton = GameObject.Find("OptionPanel/LeaderBoardOPTButton").GetComponent<UIButton>();    

    // Graphics quality: a label, then low and high buttons, each with a label inside.
    if (GameObject.Find("OptionPanel/GraphicsQualityLabel")!=null)
      graphicsQualityLabel = GameObject.Find("OptionPanel/GraphicsQualityLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/GraphicsQualityLowButton/GQLowLabel")!=null)
      gQLowLabel = GameObject.Find("OptionPanel/GraphicsQualityLowButton/GQLowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/GraphicsQualityLowButton")!=null)
      graphicsQualityLowButton = GameObject.Find("OptionPanel/GraphicsQualityLowButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel/GraphicsQualityHighButton/GQHighLabel")!=null)
      gQHighLabel = GameObject.Find("OptionPanel/GraphicsQualityHighButton/GQHighLabel").GetComponent<UILabel>();    

    if (GameObject.Find("OptionPanel/GraphicsQualityHighButton")!=null)
      graphicsQualityHighButton = GameObject.Find("OptionPanel/GraphicsQualityHighButton").GetComponent<UIButton>();    

    // The Facebook leaderboard button is the last child of the options panel.
    if (GameObject.Find("OptionPanel/FacebookLeaderboardButton")!=null)
      facebookLeaderboardButton = GameObject.Find("OptionPanel/FacebookLeaderboardButton").GetComponent<UIButton>();    

    if (GameObject.Find("OptionPanel")!=null)
      optionPanel = GameObject.Find("OptionPanel").GetComponent<UIPanel>();    

    // One-more-life pop-up: close button, background, meters-left labels, line sprite, meters and
    // coin labels, extra life button, timer labels and continue labels.
    if (GameObject.Find("EndRunOneMorelifePanel/ClosePopUpEndRUnOneMoreFailButton")!=null)
      closePopUpEndRUnOneMoreFailButton = GameObject.Find("EndRunOneMorelifePanel/ClosePopUpEndRUnOneMoreFailButton").GetComponent<UIButton>();    

    if (GameObject.Find("EndRunOneMorelifePanel/BackgroundEndRunOnemoreLifeSprite")!=null)
      backgroundEndRunOnemoreLifeSprite = GameObject.Find("EndRunOneMorelifePanel/BackgroundEndRunOnemoreLifeSprite").GetComponent<UISprite>();    

    // The shadow label for meters left is a child of the main meters-left label. Both field names
    // copy their scene names.
    if (GameObject.Find("EndRunOneMorelifePanel/MetersLeftToBestScoretLabel/MetersLeftToBestScoreShadowtLabel")!=null)
      metersLeftToBestScoreShadowtLabel = GameObject.Find("EndRunOneMorelifePanel/MetersLeftToBestScoretLabel/MetersLeftToBestScoreShadowtLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/MetersLeftToBestScoretLabel")!=null)
      metersLeftToBestScoretLabel = GameObject.Find("EndRunOneMorelifePanel/MetersLeftToBestScoretLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/EndRunOneMorelifeLineSprite")!=null)
      endRunOneMorelifeLineSprite = GameObject.Find("EndRunOneMorelifePanel/EndRunOneMorelifeLineSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndRunOneMorelifePanel/EndRunOneMorelifeMetersLabel")!=null)
      endRunOneMorelifeMetersLabel = GameObject.Find("EndRunOneMorelifePanel/EndRunOneMorelifeMetersLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/EndRunOneMorelifeCoinsNbLabel")!=null)
      endRunOneMorelifeCoinsNbLabel = GameObject.Find("EndRunOneMorelifePanel/EndRunOneMorelifeCoinsNbLabel").GetComponent<UILabel>();    

    // The extra life button gives a sprite and a label with its shadow.
    if (GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton/EndRunExtralifeSprite")!=null)
      endRunExtralifeSprite = GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton/EndRunExtralifeSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton/EndRunExtralifeLabel/EndRunExtralifeShadowLabel")!=null)
      endRunExtralifeShadowLabel = GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton/EndRunExtralifeLabel/EndRunExtralifeShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton/EndRunExtralifeLabel")!=null)
      endRunExtralifeLabel = GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton/EndRunExtralifeLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton")!=null)
      extraLifeEndRunButton = GameObject.Find("EndRunOneMorelifePanel/ExtraLifeEndRunButton").GetComponent<UIButton>();    

    // The timer label and its shadow are stored in separate fields.
    if (GameObject.Find("EndRunOneMorelifePanel/EndPopUpTimerLabel/EndPopUpTimerShadowLabel")!=null)
      endPopUpTimerShadowLabel = GameObject.Find("EndRunOneMorelifePanel/EndPopUpTimerLabel/EndPopUpTimerShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/EndPopUpTimerLabel")!=null)
      endPopUpTimerLabel = GameObject.Find("EndRunOneMorelifePanel/EndPopUpTimerLabel").GetComponent<UILabel>();    

    // The continue labels use the same label and shadow pair.
    if (GameObject.Find("EndRunOneMorelifePanel/ContinueEndRunPopUpLabel/ContinueEndRunPopUpShadowLabel")!=null)
      continueEndRunPopUpShadowLabel = GameObject.Find("EndRunOneMorelifePanel/ContinueEndRunPopUpLabel/ContinueEndRunPopUpShadowLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndRunOneMorelifePanel/ContinueEndRunPopUpLabel")!=null)
      continueEndRunPopUpLabel = GameObject.Find("EndRunOneMorelifePanel/ContinueEndRunPopUpLabel").GetComponent<UILabel>();    

    // The one-more-life root panel is read after its children.
    if (GameObject.Find("EndRunOneMorelifePanel")!=null)
      endRunOneMorelifePanel = GameObject.Find("EndRunOneMorelifePanel").GetComponent<UIPanel>();    

    // maskBought keeps the GameObject found by the single-segment name MaskBought.
    if (GameObject.Find("MaskBought")!=null)
      maskBought = GameObject.Find("MaskBought");    

    // Black screen panel: a full sprite, a menu label, a hand sprite with a child sprite, and a
    // chest button.
    if (GameObject.Find("FTLBlackScreenPanel/FTLBlackScreenSprite")!=null)
      fTLBlackScreenSprite = GameObject.Find("FTLBlackScreenPanel/FTLBlackScreenSprite").GetComponent<UISprite>();    

    if (GameObject.Find("FTLBlackScreenPanel/FTLBumpMenuLabel")!=null)
      fTLBumpMenuLabel = GameObject.Find("FTLBlackScreenPanel/FTLBumpMenuLabel").GetComponent<UILabel>();    

    if (GameObject.Find("FTLBlackScreenPanel/FTLHandSprite/FTLHandBabySprite")!=null)
      fTLHandBabySprite = GameObject.Find("FTLBlackScreenPanel/FTLHandSprite/FTLHandBabySprite").GetComponent<UISprite>();    

    if (GameObject.Find("FTLBlackScreenPanel/FTLHandSprite")!=null)
      fTLHandSprite = GameObject.Find("FTLBlackScreenPanel/FTLHandSprite").GetComponent<UISprite>();    

    // The chest daily button is a direct child of the black screen panel.
    if (GameObject.Find("FTLBlackScreenPanel/FTLChestDailyButton")!=null)
      fTLChestDailyButton = GameObject.Find("FTLBlackScreenPanel/FTLChestDailyButton").GetComponent<UIButton>();    

    if (GameObject.Find("FTLBlackScreenPanel")!=null)
      fTLBlackScreenPanel = GameObject.Find("FTLBlackScreenPanel").GetComponent<UIPanel>();    

    // Character unlocked panel: a name label, background, character container, next and select
    // buttons, and the panel.
    if (GameObject.Find("CharacterUnlockedPanel/CharacternameCULabel")!=null)
      characternameCULabel = GameObject.Find("CharacterUnlockedPanel/CharacternameCULabel").GetComponent<UILabel>();    

    if (GameObject.Find("CharacterUnlockedPanel/BackgroundCUSprite")!=null)
      backgroundCUSprite = GameObject.Find("CharacterUnlockedPanel/BackgroundCUSprite").GetComponent<UISprite>();    

    // characterContainerCU keeps the GameObject. No component is fetched.
    if (GameObject.Find("CharacterUnlockedPanel/CharacterContainerCU")!=null)
      characterContainerCU = GameObject.Find("CharacterUnlockedPanel/CharacterContainerCU");    

    if (GameObject.Find("CharacterUnlockedPanel/CharacterNextCUButton")!=null)
      characterNextCUButton = GameObject.Find("CharacterUnlockedPanel/CharacterNextCUButton").GetComponent<UIButton>();    

    // The select button's sprite is fetched before the button.
    if (GameObject.Find("CharacterUnlockedPanel/CharacterSelectCUButton/ChractersSelectCUSprite")!=null)
      chractersSelectCUSprite = GameObject.Find("CharacterUnlockedPanel/CharacterSelectCUButton/ChractersSelectCUSprite").GetComponent<UISprite>();    

    if (GameObject.Find("CharacterUnlockedPanel/CharacterSelectCUButton")!=null)
      characterSelectCUButton = GameObject.Find("CharacterUnlockedPanel/CharacterSelectCUButton").GetComponent<UIButton>();    

    if (GameObject.Find("CharacterUnlockedPanel")!=null)
      characterUnlockedPanel = GameObject.Find("CharacterUnlockedPanel").GetComponent<UIPanel>();    

    // Facebook login pop-up: a label and two buttons inside FacebookLoginSprite, then the sprite
    // and the panel.
    if (GameObject.Find("FacebookLoginPanel/FacebookLoginSprite/FacebookLoginLabel")!=null)
      facebookLoginLabel = GameObject.Find("FacebookLoginPanel/FacebookLoginSprite/FacebookLoginLabel").GetComponent<UILabel>();    

    if (GameObject.Find("FacebookLoginPanel/FacebookLoginSprite/DoLoginButton")!=null)
      doLoginButton = GameObject.Find("FacebookLoginPanel/FacebookLoginSprite/DoLoginButton").GetComponent<UIButton>();    

    if (GameObject.Find("FacebookLoginPanel/FacebookLoginSprite/DoNotLoginButton")!=null)
      doNotLoginButton = GameObject.Find("FacebookLoginPanel/FacebookLoginSprite/DoNotLoginButton").GetComponent<UIButton>();    

    if (GameObject.Find("FacebookLoginPanel/FacebookLoginSprite")!=null)
      facebookLoginSprite = GameObject.Find("FacebookLoginPanel/FacebookLoginSprite").GetComponent<UISprite>();    

    if (GameObject.Find("FacebookLoginPanel")!=null)
      facebookLoginPanel = GameObject.Find("FacebookLoginPanel").GetComponent<UIPanel>();    

    // Daily end game panel: background, home button with sprite, share button, a chest hierarchy,
    // reward labels and sprite, rays, and the panel.
    if (GameObject.Find("EndGameDailyPanel/EGDBackgroundSprite")!=null)
      eGDBackgroundSprite = GameObject.Find("EndGameDailyPanel/EGDBackgroundSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGameDailyPanel/EGPHomeButton/EGPHomeSprite")!=null)
      eGPHomeSprite = GameObject.Find("EndGameDailyPanel/EGPHomeButton/EGPHomeSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGameDailyPanel/EGPHomeButton")!=null)
      eGPHomeButton = GameObject.Find("EndGameDailyPanel/EGPHomeButton").GetComponent<UIButton>();    

    if (GameObject.Find("EndGameDailyPanel/EGPShareFBButton")!=null)
      eGPShareFBButton = GameObject.Find("EndGameDailyPanel/EGPShareFBButton").GetComponent<UIButton>();    

    // chestInte, chestShaft, bottom and top are children of chestOpen and are stored as
    // GameObjects. chest and chestOpen are GameObjects too, and only ChestOpenFX gives a
    // component.
    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/chestInte")!=null)
      chestInte = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/chestInte");    

    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/chestShaft")!=null)
      chestShaft = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/chestShaft");    

    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/bottom")!=null)
      bottom = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/bottom");    

    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/top")!=null)
      top = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen/top");    

    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen")!=null)
      chestOpen = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/chestOpen");    

    // ChestOpenFX is a sibling of chestOpen under chest, and is stored as a ParticleSystem.
    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/ChestOpenFX")!=null)
      chestOpenFX = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest/ChestOpenFX").GetComponent<ParticleSystem>();    

    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest")!=null)
      chest = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite/chest");    

    // EGPCoffreSprite holds the whole chest hierarchy and is stored as a UISprite.
    if (GameObject.Find("EndGameDailyPanel/EGPCoffreSprite")!=null)
      eGPCoffreSprite = GameObject.Find("EndGameDailyPanel/EGPCoffreSprite").GetComponent<UISprite>();    

    if (GameObject.Find("EndGameDailyPanel/EGPAmountRewardLabel")!=null)
      eGPAmountRewardLabel = GameObject.Find("EndGameDailyPanel/EGPAmountRewardLabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGameDailyPanel/EGPAmountRewardSprite")!=null)
      eGPAmountRewardSprite = GameObject.Find("EndGameDailyPanel/EGPAmountRewardSprite").GetComponent<UISprite>();    

    // The rays object is kept as a GameObject, unlike the background sprite beside it.
    if (GameObject.Find("EndGameDailyPanel/EGDBackgroundSpriteRays")!=null)
      eGDBackgroundSpriteRays = GameObject.Find("EndGameDailyPanel/EGDBackgroundSpriteRays");    

    // Labels A and B are separate reward labels, each a direct child of EndGameDailyPanel.
    if (GameObject.Find("EndGameDailyPanel/EGPAmountRewardALabel")!=null)
      eGPAmountRewardALabel = GameObject.Find("EndGameDailyPanel/EGPAmountRewardALabel").GetComponent<UILabel>();    

    if (GameObject.Find("EndGameDailyPanel/EGPAmountRewardBLabel")!=null)
      eGPAmountRewardBLabel = GameObject.Find("EndGameDailyPanel/EGPAmountRewardBLabel").GetComponent<UILabel>();    

    // EndGameDailyPanel is the last UI lookup in Init.
    if (GameObject.Find("EndGameDailyPanel")!=null)
      endGameDailyPanel = GameObject.Find("EndGameDailyPanel").GetComponent<UIPanel>();    

    // Adds half the quest reward sprite's width to the screen width in pixels. Dividing by 2f
    // keeps the half of an odd width. Example: a width of 1080 and a sprite width of 301 give 1080
    // + 150.5 = 1230.5. The value is recomputed on every Init call, so it follows the current
    // screen width.
    GV._shiftXQuestReward = Screen.width + mainMenuQuestRewardSprite.width/2f;

    // Set unconditionally at the end of every Init call, after all lookups and placements.
    GV._firstTime = true;
  }
  
}
