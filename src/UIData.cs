/*
 * Keeps one shared set of references to the game's UI widgets, particle effects and scene objects,
 * grouped by screen under banner comments. The screens are credits, main menu, in-game HUD, end of
 * run, booster slots, challenge, shop, character screens, pause, options and pop-ups. Every field
 * is static and has no initializer, so each holds null until code assigns it, and the same
 * reference is seen from anywhere in the program. Component-typed fields (NGUI labels, sprites,
 * buttons, panels, grids, scroll views, and Unity particle systems) can be used directly.
 * GameObject fields first need a component lookup before widget members can be reached.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using DG.Tweening;

public static partial class UIData
{
	// game camera
	public static GameObject camera;

	///////////////
	// CREDITS PANEL
	///////////////
	public static UIButton closeCreditsButton;
	/// <summary>
	/// Unity does not serialize static fields, so none of these references can be set in the
	/// Inspector and every one has to be assigned from code before use.
	/// </summary>
	public static UILabel creditsLabel;
	/// <summary>
	/// Held as a plain GameObject rather than a UIGrid, so grid members are reached only through a
	/// GetComponent call on it.
	/// </summary>
	public static GameObject creditsGrid;
	public static UIScrollView creditsScrollView;
	/// <summary>
	/// A static field outlives the scene that held its widget. Once that scene unloads, Unity's
	/// overloaded == reports the destroyed component as null, even though the field still holds the
	/// C# object.
	/// </summary>
	public static UIPanel creditsPanel;

	///////////////
	// MAIN MENU PANEL
	///////////////
	public static UILabel level0000Label;
	/// <summary>
	/// Several texts here come as a Shadow label and a plain label declared side by side (start,
	/// daily, promo code, high score). They are separate UILabel fields, so setting text or color
	/// on one leaves the other as it was.
	/// </summary>
	public static UILabel startShadowLabel;
	public static UILabel startLabel;
	public static UIButton startButton;
	public static UILabel logoLabel;
	public static UISprite logoSprite;
	public static UISprite shopSprite;
	public static UIButton shopButton;
	public static UISprite characterSprite;
	public static UIButton characterButton;
	public static UIButton optionButton;
	public static UIButton nextCharacterButton;
	public static UIButton previousCharacterButton;
	/// <summary>
	/// The main-menu objectives repeat for indices 1, 2 and 3, each with a fill sprite, a fill
	/// panel, a background sprite, a redeem button and a label. Index 1 declares these five in a
	/// different order, and no array groups the three sets, so each field is reached by name.
	/// </summary>
	public static UIButton redeem1Button;
	public static UILabel mainMenuObj1Label;
	public static UISprite backgroundFillObj1Sprite;
	public static UIPanel backgroundFillObj1Panel;
	public static UISprite backgroundObj1Sprite;
	public static UISprite backgroundFillObj2Sprite;
	public static UIPanel backgroundFillObj2Panel;
	public static UIButton redeem2Button;
	public static UILabel mainMenuObj2Label;
	public static UISprite backgroundObj2Sprite;
	public static UISprite backgroundFillObj3Sprite;
	public static UIPanel backgroundFillObj3Panel;
	public static UIButton redeem3Button;
	public static UILabel mainMenuObj3Label;
	public static UISprite backgroundObj3Sprite;
	public static UILabel totalObjLabel;
	public static UISprite crownSprite;
	public static UISprite mainMenuObjSprite;
	public static UISprite adFreeRewardSprite;
	public static UISprite adnotifContourSprite;
	public static UILabel adnotifLabel;
	public static UISprite adnotifSprite;
	public static UILabel adFreeRewardLabel;
	public static UISprite adfreeRewadGemSprite;
	public static UIButton adFreeRewardButton;
	public static UIButton noAdsButton;
	/// <summary>
	/// The high score has the same text and shadow pair as the start and daily labels, plus a
	/// separate value label.
	/// </summary>
	public static UILabel highScoreMainTextLabel;
	public static UILabel highScoreMainTextShadowLabel;
	public static UILabel highScoreMainLabel;
	public static UILabel promoStickerMMLabel;
	public static UIButton promoStickerMMButton;
	public static UISprite promoMMSprite;
	public static UILabel promoTimerMMLabel;
	public static UIButton promoMMButton;
	public static UIButton challengeFriendsFacebookButton;
	public static UILabel dailyShadowLabel;
	public static UILabel dailyLabel;
	public static UIButton dailyButton;
	/// <summary>
	/// The matching pop-ups are declared further down, in the HALLOWEEN and CHRISTMAS PROMO groups,
	/// each as a panel with its own buy and close buttons.
	/// </summary>
	public static UIButton halloweenPackButton;
	public static UIButton christmasPackButton;
	public static UIButton youtubeButton;
	public static UILabel promoCodeLabel;
	public static UILabel promoCodeShadowLabel;
	public static UIButton promoCodeButton;
	/// <summary>
	/// Most groups in this class end with their UIPanel field, declared after the widgets listed
	/// for that screen.
	/// </summary>
	public static UIPanel mainPanel;

	///////////////
	// IN GAME
	///////////////
	public static UIEventTrigger actionEventTrigger;
	/// <summary>
	/// The HUD group starts with actionEventTrigger, an NGUI UIEventTrigger rather than a UIButton;
	/// the counters that follow are plain labels.
	/// </summary>
	public static UILabel coinsNbLabel;
	public static UILabel metersLabel;
	public static UISprite sprite;
	public static UISprite killerCameraSprite;
	public static UILabel chunkNameLabel;
	public static UISprite whiteCoudBackSprite;
	public static UISprite frontPlaneSprite;
	/// <summary>
	/// anchor and gem are GameObject fields, not components, unlike the label and sprites around
	/// them.
	/// </summary>
	public static GameObject anchor;
	public static GameObject gem;
	public static UILabel inGameGemNbLabel;
	public static ParticleSystem coinsBonus2FX;
	/// <summary>
	/// The coin and meter bonus blocks mirror each other: two ParticleSystem fields and one
	/// UISprite each, so an effect shown for one usually needs the same three steps for the other.
	/// </summary>
	public static ParticleSystem coinsBonusFX;
	public static UISprite coinsBonusSprite;
	public static ParticleSystem metersBonus2FX;
	public static ParticleSystem metersBonusFX;
	public static UISprite metersBonusSprite;
	public static UILabel inGameIslandNbLabel;
	public static UILabel achvCompletedLabel;
	public static UISprite achvCompleteBackgroundSprite;
	public static UIPanel objPanel;
	public static UIButton inGamePauseButton;
	public static UIPanel inGamePanel;

	///////////////
	// PROMO CODE
	///////////////
	public static UISprite pCPBackgroundSprite;
	/// <summary>
	/// The promo-code group holds two background sprites, a close button, a text label and an input
	/// label, then its panel; no input component is declared among them.
	/// </summary>
	public static UISprite pCPBackgroundBSprite;
	public static UIButton pCPCloseButton;
	public static UILabel pCPtextLabel;
	public static UILabel pCPinputLabel;
	public static UIPanel promoCodePanel;

	///////////////
	// MAINMENU QUEST
	///////////////
	public static UILabel mainMenuQuestRewardShadowLabel;
	/// <summary>
	/// The quest reward group mirrors the end-of-run currency layout: a title and shadow pair, then
	/// a sprite and label for coins and another for gems.
	/// </summary>
	public static UILabel mainMenuQuestRewardLabel;
	public static UISprite mainMenuQuestRewardCoinsSprite;
	public static UILabel mainMenuQuestRewardCoinsLabel;
	public static UISprite mainMenuQuestRewardGemsSprite;
	public static UILabel mainMenuQuestRewardGemsLabel;
	public static ParticleSystem giftBoostFX;
	public static UISprite giftBoostSprite;
	/// <summary>
	/// Unlike most groups, this one declares no UIPanel; its last field is this sprite.
	/// </summary>
	public static UISprite mainMenuQuestRewardSprite;

	///////////////
	// END GAME PANEL
	///////////////
	// coin/distance panel
	public static UISprite endGameCoin1Sprite;
	/// <summary>
	/// Coin and gem results each pair a sprite with a label. The distance has two labels: a daily
	/// one and the panel value.
	/// </summary>
	public static UILabel endGamePanelCoinLabel;
	public static UISprite endGameGems1Sprite;
	public static UILabel endGamePanelGemsLabel;
	public static UILabel endGameDistanceDailyLabel;
	public static UILabel endGamePanelDistanceLabel;
	// home button
	public static UISprite homeEndSprite;
	public static UIButton homeEndButton;
	// replay button
	public static UILabel replayEndShadowLabel;
	public static UILabel replayEndLabel;
	public static UIButton replayEndButton;
	// token t001
	public static UISprite t001WorldGreenTokenSprite;
	/// <summary>
	/// Tokens t001 to t008 each declare the same five fields: a green sprite, a green label, a
	/// GameObject grid, a button and a white sprite. That makes 8 × 5 = 40 fields with no array
	/// over them, so code touching every token names all 40.
	/// </summary>
	public static UILabel t001WorldGreenTokenLabel;
	public static GameObject t001Grid;
	public static UIButton t001Button;
	public static UISprite t001WorldWhiteTokenSprite;
	// token t002
	public static UISprite t002WorldGreenTokenSprite;
	public static UILabel t002WorldGreenTokenLabel;
	public static GameObject t002Grid;
	public static UIButton t002Button;
	public static UISprite t002WorldWhiteTokenSprite;
	// token t003
	public static UISprite t003WorldGreenTokenSprite;
	public static UILabel t003WorldGreenTokenLabel;
	public static GameObject t003Grid;
	public static UIButton t003Button;
	public static UISprite t003WorldWhiteTokenSprite;
	// token t004
	public static UISprite t004WorldGreenTokenSprite;
	public static UILabel t004WorldGreenTokenLabel;
	public static GameObject t004Grid;
	public static UIButton t004Button;
	public static UISprite t004WorldWhiteTokenSprite;
	// token t005
	public static UISprite t005WorldGreenTokenSprite;
	public static UILabel t005WorldGreenTokenLabel;
	public static GameObject t005Grid;
	public static UIButton t005Button;
	public static UISprite t005WorldWhiteTokenSprite;
	// token t006
	public static UISprite t006WorldGreenTokenSprite;
	public static UILabel t006WorldGreenTokenLabel;
	public static GameObject t006Grid;
	public static UIButton t006Button;
	public static UISprite t006WorldWhiteTokenSprite;
	// token t007
	public static UISprite t007WorldGreenTokenSprite;
	public static UILabel t007WorldGreenTokenLabel;
	public static GameObject t007Grid;
	public static UIButton t007Button;
	public static UISprite t007WorldWhiteTokenSprite;
	// token t008
	public static UISprite t008WorldGreenTokenSprite;
	public static UILabel t008WorldGreenTokenLabel;
	public static GameObject t008Grid;
	public static UIButton t008Button;
	public static UISprite t008WorldWhiteTokenSprite;
	// whitline
	public static UISprite worldsLineWhiteSprite;
	// world death
	public static UILabel worldDeathShadowLabel;
	/// <summary>
	/// World-death text uses the same shadow and main label pair as the start and replay labels.
	/// </summary>
	public static UILabel worldDeathLabel;
	// leaderboard
	public static UIButton leaderBoardEndButton;
	// share score
	public static UILabel shareScoreFacebookLabel;
	public static UIButton shareScoreFacebookButton;
	// panel
	public static UIPanel endGamePanel;

	///////////////
	// SKIP BUTTON PANEL
	///////////////
	public static UILabel skipLabel;
	/// <summary>
	/// The skip group is just a label and a button, with no panel of its own.
	/// </summary>
	public static UIButton skipButton;

	///////////////
	// ANCHOR BUMPER PANEL
	///////////////
	// boosters FX
	public static ParticleSystem boosterRopeExplosion2FX;
	/// <summary>
	/// The three rope explosion effects are numbered with no suffix, 2 and 3:
	/// boosterRopeExplosionFX, boosterRopeExplosion2FX, boosterRopeExplosion3FX.
	/// </summary>
	public static ParticleSystem boosterRopeExplosion3FX;
	public static ParticleSystem boosterRopeExplosionFX;

	/// <summary>
	/// Booster slots 1 to 3 share one layout. Each slot has price and shadow labels, gem and coin
	/// sprites, four effects, a frame, a shaft GameObject, a plus label and sprite, four Selected
	/// effects, selected background and sprite, title and info labels, a button and a panel.
	/// </summary>
	public static UILabel price1ShadowLabel;
	public static UILabel price1Label;
	public static UISprite slot1GemSprite;
	public static UISprite slot1CoinSprite;
	// FX
	public static ParticleSystem slot12FX;
	public static ParticleSystem slot13FX;
	public static ParticleSystem slot14FX;
	public static ParticleSystem slot1FX;
	public static UISprite slot1FrameSprite;
	/// <summary>
	/// The shaft is a GameObject, so moving or hiding it works on the object, not on an NGUI
	/// widget.
	/// </summary>
	public static GameObject slot1Shaft;
	public static UILabel slot1PlusLabel;
	public static UISprite slot1PlusSprite;
	// slect
	public static ParticleSystem slot1Selected2FX;
	public static ParticleSystem slot1Selected3FX;
	public static ParticleSystem slot1Selected4FX;
	public static ParticleSystem slot1SelectedFX;
	public static UISprite slot1SelectedBGSprite;
	public static UISprite slot1SelectedSprite;
	public static UILabel slot1BoostTitleLabel;
	public static UILabel slot1BoostInfoLabel;
	/// <summary>
	/// Slots 1 and 3 declare their flash sprite just before the button, while slot 2 declares it
	/// first in its block; the field set is the same.
	/// </summary>
	public static UISprite slot1FlashSprite;
	public static UIButton slot1Button;
	public static UIPanel slot1Panel;

	/// <summary>
	/// Slot 2 follows the slot 1 layout field for field, with the flash sprite moved to the top of
	/// its block.
	/// </summary>
	public static UISprite slot2FlashSprite;
	public static UILabel price2ShadowLabel;
	public static UILabel price2Label;
	public static UISprite slot2GemSprite;
	public static UISprite slot2CoinSprite;
	// FX
	public static ParticleSystem slot22FX;
	public static ParticleSystem slot23FX;
	public static ParticleSystem slot24FX;
	public static ParticleSystem slot2FX;
	public static UISprite slot2FrameSprite;
	public static GameObject slot2Shaft;
	public static UILabel slot2PlusLabel;
	public static UISprite slot2PlusSprite;
	// slect
	public static ParticleSystem slot2Selected2FX;
	public static ParticleSystem slot2Selected3FX;
	public static ParticleSystem slot2Selected4FX;
	public static ParticleSystem slot2SelectedFX;
	public static UISprite slot2SelectedBGSprite;
	public static UISprite slot2SelectedSprite;
	public static UILabel slot2BoostTitleLabel;
	public static UILabel slot2BoostInfoLabel;
	public static UIButton slot2Button;
	public static UIPanel slot2Panel;

	public static UILabel price3ShadowLabel;
	public static UILabel price3Label;
	public static UISprite slot3GemSprite;
	public static UISprite slot3CoinSprite;
	// FX
	public static ParticleSystem slot32FX;
	public static ParticleSystem slot33FX;
	public static ParticleSystem slot34FX;
	public static ParticleSystem slot3FX;
	public static UISprite slot3FrameSprite;
	public static GameObject slot3Shaft;
	public static UILabel slot3PlusLabel;
	public static UISprite slot3PlusSprite;
	// slect
	public static ParticleSystem slot3Selected2FX;
	public static ParticleSystem slot3Selected3FX;
	public static ParticleSystem slot3Selected4FX;
	public static ParticleSystem slot3SelectedFX;
	public static UISprite slot3SelectedBGSprite;
	public static UISprite slot3SelectedSprite;
	public static UILabel slot3BoostTitleLabel;
	public static UILabel slot3BoostInfoLabel;
	/// <summary>
	/// Only slot 3 declares a ghost frame sprite, so code looping over the three slots has to treat
	/// this field as present for index 3 alone.
	/// </summary>
	public static UISprite slot3GhostFrameSprite;
	public static UISprite slot3FlashSprite;
	public static UIButton slot3Button;
	public static UIPanel slot3Panel;

	/// <summary>
	/// Boost timer and boost text labels are shared by all three slots, not declared per slot.
	/// </summary>
	public static UILabel timerBoostLabel;
	public static UILabel boostLabel;
	// FX
	public static ParticleSystem anchorBoosterRopeBurningFX;

	public static UISprite anchorBoosterRopeSprite;
	public static UIPanel anchorBoosterRopePanel;
	/// <summary>
	/// Reroll holds a gem sprite, a price and shadow label pair, its own label and the button.
	/// </summary>
	public static UISprite rerollGemSprite;
	public static UILabel rerollPriceShadowLabel;
	public static UILabel rerollPriceLabel;
	public static UILabel rerollLabel;
	public static UIButton rerollButton;
	public static UISprite anchorBoosterSprite;
	// bump bg
	public static UISprite backgoundBumpSprite;
	/// <summary>
	/// Panel closing the booster group; the challenge screen below uses challengePanel instead.
	/// </summary>
	public static UIPanel nonChallengePanel;

	///////////////
	// CHALLENGE PANEL
	///////////////
	// bump bg
	public static UISprite challengeBackgoundBumpSprite;
	/// <summary>
	/// Checkpoint bullets 1 to 8 each have a number label and a bullet sprite. Bullets 1 to 7 also
	/// have a green sprite, and line A sits after bullet 4, line B after bullet 8.
	/// </summary>
	public static UISprite cPBullet1GreenSprite;
	public static UILabel cPNum1Label;
	public static UISprite cPBullet1Sprite;

	public static UISprite cPBullet2GreenSprite;
	public static UILabel cPNum2Label;
	public static UISprite cPBullet2Sprite;

	public static UISprite cPBullet3GreenSprite;
	public static UILabel cPNum3Label;
	public static UISprite cPBullet3Sprite;

	public static UISprite cPBullet4GreenSprite;
	public static UILabel cPNum4Label;
	public static UISprite cPBullet4Sprite;

	public static UISprite cPLineASprite;

	public static UISprite cPBullet5GreenSprite;
	public static UILabel cPNum5Label;
	public static UISprite cPBullet5Sprite;

	public static UISprite cPBullet6GreenSprite;
	public static UILabel cPNum6Label;
	public static UISprite cPBullet6Sprite;

	public static UISprite cPBullet7GreenSprite;
	public static UILabel cPNum7Label;
	public static UISprite cPBullet7Sprite;

	/// <summary>
	/// Bullet 8 has no green sprite field, so a loop over green sprites has only seven to visit.
	/// </summary>
	public static UILabel cPNum8Label;
	public static UISprite cPBullet8Sprite;

	public static UISprite cPLineBSprite;

	public static UISprite cPcheckpointSprite;
	public static UILabel cPSaveProgressLabel;

	/// <summary>
	/// Three ways to keep a checkpoint follow, each with a label and sprite plus a button: watch
	/// ad, pay gems, and the forever purchase with its banner sprites.
	/// </summary>
	public static UISprite cPWABSprite;
	public static UILabel cPWABLabel;
	public static UIButton cPWatchAdButton;

	public static UILabel cPPGBLabel;
	public static UISprite cPPGBSprite;
	public static UIButton cPPayGemsButton;

	public static UISprite cPBFCBannersBGSprite;
	public static UISprite cPBFCBannersSprite;
	public static UILabel cPBFCTextLabel;
	public static UIButton cPBuyForeverCheckPointButton;

	public static UILabel challengeSkipLabel;
	public static UIButton challengeSkipButton;
	/// <summary>
	/// Both home fields are UIButton components, one under a sprite name and one plain.
	/// </summary>
	public static UIButton challengeHomeSpriteButton;
	public static UIButton challengeHomeButton;

	public static UIPanel challengePanel;

	///////////////
	// BUMPER BROKE PANEL
	///////////////

	public static UIPanel bumperPanel;

	/// <summary>
	/// bumperPanel is the only field of its group; debugLabel and debugPanel follow it without a
	/// banner of their own.
	/// </summary>
	public static UILabel debugLabel;

	public static UIPanel debugPanel;

	///////////////
	// ANCHOR MONEY PANEL
	///////////////
	//coin
	public static UISprite anchorMoneyPanelCoinPlusSprite;
	/// <summary>
	/// The coin and gem blocks mirror each other: plus sprite, amount label, shiny ParticleSystem
	/// and icon sprite, then one background sprite and the panel.
	/// </summary>
	public static UILabel anchorMoneyPanelCoinCoinLabel;
	public static ParticleSystem shinyCoinFX;
	public static UISprite anchorMoneyPanelCoinSprite;
	// gem
	public static UISprite anchorMoneyPanelGemPlusSprite;
	public static UILabel anchorMoneyPanelGemGemLabel;
	public static ParticleSystem shinyGemFX;
	public static UISprite anchorMoneyPanelGemSprite;
	// bg
	public static UISprite anchorMoneyPanelSprite;
	public static UIPanel moneyPanel;

	///////////////
	// FACEBOOK LEADERBOARD PANEL
	///////////////
	public static UIButton closeFacebookLeaderboardButton;
	/// <summary>
	/// The leaderboard list is typed as UIGrid, while grid_50 beside it is a plain GameObject.
	/// </summary>
	public static UIGrid facebookLeaderboardUIGrid;
	public static GameObject grid_50;
	public static UIScrollView facebookLeaderboardScrollView;
	public static UIPanel facebookLeaderboardPanel;

	///////////////
	// TUTO PANEL
	///////////////
	public static UILabel tutoPanelLabel;
	public static UIPanel tutoPanel;

	///////////////
	// ACHIEVEMENT PANEL
	///////////////
	public static GameObject achvPanelTitleLabelShadow;
	/// <summary>
	/// The title shadow above is a GameObject, not a UILabel as elsewhere, so its text can be set
	/// only after a component lookup.
	/// </summary>
	public static UILabel achvPanelTitleLabel;
	public static UIButton homeAchvButton;
	public static UILabel achv1Label;
	public static UILabel achv2Label;
	public static UILabel achv3Label;
	/// <summary>
	/// Only achievement 1 has a bar sprite and its own panel; achievements 2 and 3 have labels
	/// alone.
	/// </summary>
	public static UISprite achv1BarSprite;
	public static UIPanel achv1Panel;
	public static UIPanel achievementPanel;

	///////////////
	// IAP MENU PANEL
	///////////////
	public static UILabel shopTitleLabel;
	/// <summary>
	/// The shop title's two side pieces are GameObject fields, like the option title's pair further
	/// down.
	/// </summary>
	public static UILabel shopTitleOmbreLabel;
	public static GameObject shopTitleLeftSpite;
	public static GameObject shopTitleRightSpite;
	/// <summary>
	/// Shop tabs promo, gems, packs and other each declare a main label, a shadow label and a
	/// button; the arrow sprite follows them.
	/// </summary>
	public static UILabel promoLabel;
	public static UILabel promoShadowLabel;
	public static UIButton promoButton;
	public static UILabel gemsShadowLabel;
	public static UILabel gemsLabel;
	public static UIButton gemsButton;
	public static UILabel packsLabel;
	public static UILabel packsShadowLabel;
	public static UIButton packsButton;
	public static UILabel otherShadowLabel;
	public static UILabel otherLabel;
	public static UIButton otherButton;
	public static UISprite arrowSprite;
	public static UIButton backToMainMenuButton;

	/// <summary>
	/// Each tab has its own UIGrid, UIScrollView and UIPanel, in the same order for promo, gems,
	/// packs and other: four triples.
	/// </summary>
	public static UIGrid promoUIGrid;
	public static UIScrollView promoScrollView;
	public static UIPanel promoButtonsPanel;

	public static UIGrid gemsUIGrid;
	public static UIScrollView gemsScrollView;
	public static UIPanel gemsButtonsPanel;

	public static UIGrid packsUIGrid;
	public static UIScrollView packsScrollView;
	public static UIPanel packsButtonsPanel;

	public static UIGrid otherUIGrid;
	public static UIScrollView otherScrollView;
	public static UIPanel otherButtonsPanel;

	//main panel
	public static UIPanel shopPanel;

	///////////////
	// CHARACTER SELECTOR
	///////////////
	public static UILabel nopeLabel;
	/// <summary>
	/// Declared as a UIGrid.
	/// </summary>
	public static UIGrid uIWrapContentCharsUIGrid;
	public static UIScrollView scrollView;
	public static UILabel characterNameLabel;
	public static UILabel questNameLabel;
	public static UIButton questListButton;
	public static UISprite charSelectorSprite;
	public static UILabel characterGoShadowLabel;
	public static UILabel characterGoLabel;
	public static UIButton characterGoButton;
	public static UILabel characterInfiniteRunShadowLabel;
	public static UILabel characterInfiniteRunLabel;
	public static UIButton characterInfiniteRunButton;
	public static UILabel characterPriceLabel;
	/// <summary>
	/// Price text uses a label and Ombre label pair.
	/// </summary>
	public static UILabel characterPriceOmbreLabel;
	public static UISprite gemsBuyCharacterSprite;
	public static UIButton buyCharacterButton;
	public static UISprite uISpriteChangerButtonSprite;
	public static UIPanel buttonBuyPanel;
	public static UIButton characterBackButton;

	///////////////
	// CHARACTER QUEST
	///////////////
	public static UISprite arrowSelectorSprite;
	/// <summary>
	/// questLabel000 through questLabel050 are 51 GameObject fields, not UILabel components.
	/// Reading or writing their text takes a component lookup on each object, and no array groups
	/// them.
	/// </summary>
	public static GameObject questLabel000;
	public static GameObject questLabel001;
	public static GameObject questLabel002;
	public static GameObject questLabel003;
	public static GameObject questLabel004;
	public static GameObject questLabel005;
	public static GameObject questLabel006;
	public static GameObject questLabel007;
	public static GameObject questLabel008;
	public static GameObject questLabel009;
	public static GameObject questLabel010;
	public static GameObject questLabel011;
	public static GameObject questLabel012;
	public static GameObject questLabel013;
	public static GameObject questLabel014;
	public static GameObject questLabel015;
	public static GameObject questLabel016;
	public static GameObject questLabel017;
	public static GameObject questLabel018;
	public static GameObject questLabel019;
	public static GameObject questLabel020;
	public static GameObject questLabel021;
	public static GameObject questLabel022;
	public static GameObject questLabel023;
	public static GameObject questLabel024;
	public static GameObject questLabel025;
	public static GameObject questLabel026;
	public static GameObject questLabel027;
	public static GameObject questLabel028;
	public static GameObject questLabel029;
	public static GameObject questLabel030;
	public static GameObject questLabel031;
	public static GameObject questLabel032;
	public static GameObject questLabel033;
	public static GameObject questLabel034;
	public static GameObject questLabel035;
	public static GameObject questLabel036;
	public static GameObject questLabel037;
	public static GameObject questLabel038;
	public static GameObject questLabel039;
	public static GameObject questLabel040;
	public static GameObject questLabel041;
	public static GameObject questLabel042;
	public static GameObject questLabel043;
	public static GameObject questLabel044;
	public static GameObject questLabel045;
	public static GameObject questLabel046;
	public static GameObject questLabel047;
	public static GameObject questLabel048;
	public static GameObject questLabel049;
	public static GameObject questLabel050;
	/// <summary>
	/// Declared as a UIGrid, paired with the quest scroll view after it.
	/// </summary>
	public static UIGrid uIWrapContentCharsQuestUIGrid;
	public static UIScrollView characterQuestScrollView;
	public static UISprite characterQuestBackgroundSprite;
	public static UIButton characterQuestsBackButton;

	public static UIPanel characterQuestPanel;

	///////////////
	// CHARACTER
	///////////////

	public static GameObject cameraCharacterShop;

	/// <summary>
	/// cameraCharacterShop above is a GameObject, like camera at the top, not a Camera component.
	/// </summary>
	public static UIPanel characterPanel;

	///////////////
	// INDEPENDANT
	///////////////

	public static UISprite backgroundIndepentTransparentSprite;
	/// <summary>
	/// Two background sprites, a picture panel, a price and background label pair, and three
	/// buttons (buy, go to shop, go back) make up this screen.
	/// </summary>
	public static UISprite backgroundIndepentSprite;
	public static UIPanel pictureContainerPanel;
	public static UILabel priceIndependentBGLabel;
	public static UILabel priceIndependentLabel;
	public static UILabel buyIndependentButtonLabel;
	public static UIButton buyIndependentButton;
	public static UISprite goToShopIndependentSprite;
	public static UIButton goToShopIndependentButton;
	public static UIButton goBackToCharacterIndependentButton;

	///////////////
	// CharacterMenu2
	///////////////
	public static UILabel titleCharacterMenuTypeShadowLabel;
	/// <summary>
	/// Title text pair for the shared character and bump menu panel.
	/// </summary>
	public static UILabel titleCharacterMenuTypeLabel;
	public static UIPanel characterANDBumpMenuTypePanel;

	///////////////
	// HALLOWEEN PROMO
	///////////////
	public static UIPanel halloweenPopUpPanel;
	/// <summary>
	/// Buy and close are the only controls declared for this pop-up.
	/// </summary>
	public static UIButton halloweenBuyButton;
	public static UIButton halloweenCloseButton;

	///////////////
	// CHRISTMAS PROMO
	///////////////
	public static UIPanel christmasPopUpPanel;
	/// <summary>
	/// Same panel, buy and close layout as the Halloween pop-up.
	/// </summary>
	public static UIButton christmasBuyButton;
	public static UIButton christmasCloseButton;

	///////////////
	// INDEPENDENT PROMO
	///////////////
	public static UIPanel independentPopUpPanel;

	///////////////
	// PAUSE
	///////////////
	public static UISprite backgroundPauseSprite;
	/// <summary>
	/// The pause group shows a world title pair, meters and coins labels, an extra-life sprite with
	/// its label pair and button, then home and restart each as a sprite and button.
	/// </summary>
	public static UILabel pauseWorldShadowLabel;
	public static UILabel pauseWorldLabel;
	public static UISprite pauseLineSprite;
	public static UILabel pauseMetersLabel;
	public static UILabel pauseStartShadowLabel;
	public static UILabel pauseStartLabel;
	public static UIButton pauseStartButton;
	public static UILabel pauseCoinsNbLabel;
	/// <summary>
	/// The extra-life block here has the same sprite, shadow, label and button layout as the
	/// end-run one further down.
	/// </summary>
	public static UISprite pauseExtralifeSprite;
	public static UILabel pauseExtralifeShadowLabel;
	public static UILabel pauseExtralifeLabel;
	public static UIButton pauseExtralifeButton;
	public static UISprite pauseHomeSprite;
	public static UIButton pauseHomeButton;
	public static UISprite pauserestartSprite;
	public static UIButton pauseRestartButton;

	public static UIPanel pausePanel;

	///////////////
	// OPTIONS MENU PANEL
	///////////////

	public static UIButton optionBackButton;

	/// <summary>
	/// Title side pieces are GameObject fields.
	/// </summary>
	public static GameObject optionTitleRightSpite;
	public static GameObject optionTitleLeftSpite;
	public static UILabel optionTitleShadowLabel;
	public static UILabel optionTitleLabel;

	/// <summary>
	/// Music and SFX each pair a button with an On sprite and a label.
	/// </summary>
	public static UIButton musicButton;
	public static UISprite musicOnSprite;
	public static UILabel musicLabel;

	public static UIButton sFXButton;
	public static UISprite sFXOnSprite;
	public static UILabel sFXLabel;

	/// <summary>
	/// Language uses next and previous buttons around one label.
	/// </summary>
	public static UIButton nextLangButton;
	public static UIButton previousLangButton;
	public static UILabel languageLabel;

	/// <summary>
	/// The Game Center button has no label here, while the Facebook button has one.
	/// </summary>
	public static UIButton gameCenterButton;
	public static UILabel facebookLabel;
	public static UIButton facebookButton;

	public static UIButton restoreButton;
	public static UILabel restoreLabel;

	public static UILabel creditLabel;
	public static UIButton creditButton;

	public static UIButton achievementsOPTButton;
	public static UIButton leaderBoardOPTButton;

	/// <summary>
	/// Graphics quality has a title label and a low and a high button, each with its own label.
	/// </summary>
	public static UILabel graphicsQualityLabel;
	public static UILabel gQLowLabel;
	public static UIButton graphicsQualityLowButton;
	public static UILabel gQHighLabel;
	public static UIButton graphicsQualityHighButton;

	public static UIButton facebookLeaderboardButton;

	public static UIPanel optionPanel;

	///////////////
	// END RUN ONE MORE LIFE
	///////////////
	public static UIButton closePopUpEndRUnOneMoreFailButton;

	/// <summary>
	/// Layout: background, a meters-to-best-score label pair, a line sprite, meters and coins
	/// labels, the extra-life block, then the timer and continue label pairs.
	/// </summary>
	public static UISprite backgroundEndRunOnemoreLifeSprite;
	public static UILabel metersLeftToBestScoreShadowtLabel;
	public static UILabel metersLeftToBestScoretLabel;
	public static UISprite endRunOneMorelifeLineSprite;
	public static UILabel endRunOneMorelifeMetersLabel;
	public static UILabel endRunOneMorelifeCoinsNbLabel;

	public static UISprite endRunExtralifeSprite;
	public static UILabel endRunExtralifeShadowLabel;
	public static UILabel endRunExtralifeLabel;
	public static UIButton extraLifeEndRunButton;

	/// <summary>
	/// Timer text and continue text each come as a shadow and main label pair.
	/// </summary>
	public static UILabel endPopUpTimerShadowLabel;
	public static UILabel endPopUpTimerLabel;
	public static UILabel continueEndRunPopUpShadowLabel;
	public static UILabel continueEndRunPopUpLabel;

	public static UIPanel endRunOneMorelifePanel;

	///////////////
	// FIRST TIME BUMP
	///////////////
	public static GameObject maskBought;
	/// <summary>
	/// maskBought is a GameObject; the rest of this group is a black screen sprite, a menu label,
	/// two hand sprites and a chest button.
	/// </summary>
	public static UISprite fTLBlackScreenSprite;
	public static UILabel fTLBumpMenuLabel;
	public static UISprite fTLHandBabySprite;
	public static UISprite fTLHandSprite;
	public static UIButton fTLChestDailyButton;

	public static UIPanel fTLBlackScreenPanel;

	///////////////
	// CHARACTER UNLOCKED
	///////////////
	public static UILabel characternameCULabel;
	/// <summary>
	/// The unlocked character is shown in a GameObject container between a name label and a
	/// background sprite, with next and select buttons.
	/// </summary>
	public static UISprite backgroundCUSprite;
	public static GameObject characterContainerCU;
	public static UIButton characterNextCUButton;
	public static UISprite chractersSelectCUSprite;
	public static UIButton characterSelectCUButton;

	public static UIPanel characterUnlockedPanel;

	///////////////
	// FACEBOOK LOGIN
	///////////////
	public static UILabel facebookLoginLabel;
	/// <summary>
	/// Two UIButton fields, for logging in and for not logging in, share the login label and
	/// sprite.
	/// </summary>
	public static UIButton doLoginButton;
	public static UIButton doNotLoginButton;
	public static UISprite facebookLoginSprite;

	public static UIPanel facebookLoginPanel;

	///////////////
	// END GAME DAILY PANEL
	///////////////
	public static UISprite eGDBackgroundSprite;
	/// <summary>
	/// Home has a sprite and button; the Facebook share is a button only.
	/// </summary>
	public static UISprite eGPHomeSprite;
	public static UIButton eGPHomeButton;
	public static UIButton eGPShareFBButton;

	/// <summary>
	/// The chest is built from six GameObject fields (inner, shaft, bottom, top, open, whole) plus
	/// an opening ParticleSystem. The bare names bottom and top are class members, so UIData.top
	/// always means this chest part.
	/// </summary>
	public static GameObject chestInte;
	public static GameObject chestShaft;
	public static GameObject bottom;
	public static GameObject top;
	public static GameObject chestOpen;
	public static ParticleSystem chestOpenFX;
	public static GameObject chest;

	public static UISprite eGPCoffreSprite;
	public static UILabel eGPAmountRewardLabel;
	public static UISprite eGPAmountRewardSprite;
	public static GameObject eGDBackgroundSpriteRays;

	/// <summary>
	/// Two extra reward labels, A and B, besides the amount label above.
	/// </summary>
	public static UILabel eGPAmountRewardALabel;
	public static UILabel eGPAmountRewardBLabel;

	public static UIPanel endGameDailyPanel;

	/// <summary>
	/// These four floats have no access modifier, so they are private to UIData, and with no
	/// initializer each starts at 0f. They are the only non-public and the only value-typed fields
	/// in this list.
	/// </summary>
	static float _pauseMetersShift;
	static float _metersSpriteShift;
	static float _spriteCoinsShift;
	static float _metersUnshift;
}
