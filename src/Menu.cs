using UnityEngine;
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;

public class Menu : MonoBehaviour {

    //Textures
    public Texture Texture_Thanks;
    public Texture Texture_Gear;

    //GUISkin
    public GUISkin GUISkin_Slider;

    //GUIStyle
    public GUIStyle _buttonStyle;
    public GUIStyle _simpleTextStyle;
    public GUIStyle _optionsTextStyle;
    public GUIStyle _optionsChoiceStyle;

    //Strings pour les langues
    private string[] LangueDuJeu = new string[23]; //Tableau comportant toute la langue choisie

    //Boutons d'interface
    private Rect Rect_Jouer; //Label pour démarrer le jeu
    private Rect Rect_Regles; //Label pour les réglages des régles
    private Rect Rect_Scores;//Label pour la sauvegarde des scores
    private Rect Rect_Quitter;//Label pour quitter le jeu
    /// <summary>
    /// A square of width/8 minus 5 in the top-right corner. For a width of 1080: x = 945, y = 5,
    /// size 130. Rect_Merci is the same square one size lower.
    /// </summary>
    private Rect Rect_Options; //Label (image) pour accéder aux options
    private Rect Rect_Merci; //Label (image) pour accéder aux pain d'épice => credits

    /// <summary>
    /// Uses the same rect as Rect_Jouer, so "back" sits where "play" is on the main menu.
    /// </summary>
    private Rect Rect_Retour; //Label pour retourner au menu principale
    private Rect Rect_GameVersion; //Label du nom du jeu

    /// <summary>
    /// Covers 3/4 of the width, starting at row 3 of 8 and 5 rows tall. For a height of 1920 this
    /// is y = 720 and h = 1200, which ends exactly at the bottom edge.
    /// </summary>
    private Rect Rect_Textes; //Label global pour tout les textes (messages, scores, options, credits)

    //Variables pour le choix de l'utilisateur dans les options
    private bool IsFXEnabled; //Choix entre les differentes options pour l'utilisateur
    private bool IsMusicEnabled; //Choix entre les differentes options pour l'utilisateur
    private bool IsAccelerometerEnabled; //Choix entre les differentes options pour l'utilisateur
    private bool IsCollisionMessageEnabled; //Choix entre les differentes options pour l'utilisateur
    private bool IsVibrateEnabled; //Choix entre les differentes options pour l'utilisateur
    private float VolumeFX = 0.5f; //Volume des sons
    private float VolumeMusic = 0.5f; //Volume de la musique
    private float AccelerometerSensibility = 0.1f; //Sensibilité de l'accéléromètre

    //Variables locales
    private short SelectedMenu; // Indique le choix de l'utilisateur entre les menus

    //Resolution de l'écran
    private int ScreenWidth; //Largeur de l'écran du périphérique
    private int ScreenHeight; //Hauteur de l'écran du périphérique

    //Nombres divisés pour centrer les rectangles dans l'écran
    private int ScreenWidthIn2; //Largeur de l'écran divisée par 2
    private int ScreenWidthIn4; //Largeur de l'écran divisée par 4
    private int ScreenHeightIn8; //Hauteur de l'écran divisée par 8
    private int ScreenHeightIn16; //Hauteur de l'écran divisée par 16

    //Indique la version du jeu
    private string GameVersion = "V 1.4.3.1"; //Version du jeu


    /// <summary>
    /// The order matters here. The language must be loaded before OnGUI reads LangueDuJeu, and the
    /// option flags and volumes must be read before the AudioSource is set.
    /// </summary>
    private void Start()
    {
        //Création des bannières publicitaires
        TapForTap.CreateAdView(TapForTapVerticalAlignment.top, TapForTapHorizontalAlignment.center);

        //Préparation des pubs interstitielles
        TapForTap.PrepareInterstitial();

        //Cherche la langue que l'utilisateur a choisie
        SearchLanguageXML(PlayerPrefs.GetInt("LanguageChoice"));

        //Recherche de la résolution de l'écran
        ScreenWidth = Screen.width;
        // The screen size is read only here. All rects are derived from it in Start and are not
        // recomputed later.
        ScreenHeight = Screen.height;

        //Empèche la multitouche
        Input.multiTouchEnabled = false;

        //Eviter que l'écran se mette en veille et se verouille
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        //Economie de ressources
        useGUILayout = false;

        //Divise en deux la résolution de l'écran pour placer les rectangles au centre
        ScreenWidthIn2 = ScreenWidth / 2;
        // Integer division sets the whole layout grid. For a 1080 x 1920 screen: In2 = 540, In4 =
        // 270, In8 = 240, In16 = 120. Any remainder is dropped.
        ScreenWidthIn4 = ScreenWidth / 4;
        ScreenHeightIn8 = ScreenHeight / 8;
        ScreenHeightIn16 = ScreenHeight / 16;

        //Redéfinit la taille du curseur
        GUISkin_Slider.horizontalSliderThumb.fixedWidth = ScreenHeightIn16;

        //Définit le Label pour démarrer le jeu
        Rect_Jouer = new Rect(ScreenWidthIn4, ScreenHeightIn8 * 2, ScreenWidthIn2, ScreenHeightIn8 - 5);

        //Définit le Label pour le menu des règles
        Rect_Regles = new Rect(ScreenWidthIn4, ScreenHeightIn8 * 3, ScreenWidthIn2, ScreenHeightIn8 - 5);

        //Définit le Label pour le menu de sauvegarde des scores
        Rect_Scores = new Rect(ScreenWidthIn4, ScreenHeightIn8 * 4, ScreenWidthIn2, ScreenHeightIn8 - 5);

        //Définit le Label pour quitter
        Rect_Quitter = new Rect(ScreenWidthIn4, ScreenHeightIn8 * 5, ScreenWidthIn2, ScreenHeightIn8 - 5);


        //Définit le Label pour entrer dans le menu des options
        Rect_Options = new Rect(ScreenWidth - ScreenWidth / 8, 5, (ScreenWidth / 8) - 5, (ScreenWidth / 8) - 5);

        //Définit le Label pour entrer dans le menu des credits
        Rect_Merci = new Rect(ScreenWidth - ScreenWidth / 8, ScreenWidth / 8 + 5, (ScreenWidth / 8) - 5, (ScreenWidth / 8) - 5);

        //Définit le Label pour retourner au menu principale des menu option ou une autre scène que le menu
        Rect_Retour = new Rect(ScreenWidthIn4, ScreenHeightIn8 * 2, ScreenWidthIn2, ScreenHeightIn8 - 5);

        //Définit le Label pour les textes 
        Rect_Textes = new Rect(ScreenWidth / 8, ScreenHeightIn8 * 3, ScreenWidthIn4 * 3, ScreenHeightIn8 * 5);

        //Petite taille en haut à gauche pour le nom du jeu dans le menu
        Rect_GameVersion = new Rect(5, 5, 50, 50);


        //Initialise la variable sauvegardée de version et supprime les scores si elle n'existe pas encore
        if (!PlayerPrefs.HasKey("Version"))
        {
            // With no "Version" key this is treated as a first run. Any scores are wiped, and
            // Version is set to the current GameVersion, which is in the list below, so the
            // conversion is skipped.
            PlayerPrefs.DeleteKey("Score_1");
            PlayerPrefs.DeleteKey("Score_2");
            PlayerPrefs.DeleteKey("Score_3");
            PlayerPrefs.SetString("Version", GameVersion);
        }

        //Convertit les anciens scores en entiers si la version sauvegardée est ancienne
        if (PlayerPrefs.GetString("Version") != "V 1.4.2" && PlayerPrefs.GetString("Version") != "V 1.4.3" && PlayerPrefs.GetString("Version") != "V 1.4.3.1")
        {
            // This runs only for saved versions that are not in the list. The scores were saved as
            // floats and are stored again as ints, truncated toward zero (12.7 becomes 12).
            // GameVersion must be one of the listed strings, otherwise this block runs again on
            // every start.
            float tempScore_1 = PlayerPrefs.GetFloat("Score_1");
            float tempScore_2 = PlayerPrefs.GetFloat("Score_2");
            float tempScore_3 = PlayerPrefs.GetFloat("Score_3");

            // The keys are deleted before SetInt so that only the int values remain under these
            // names.
            PlayerPrefs.DeleteKey("Score_1");
            PlayerPrefs.DeleteKey("Score_2");
            PlayerPrefs.DeleteKey("Score_3");

            PlayerPrefs.SetInt("Score_1", (int)tempScore_1);
            PlayerPrefs.SetInt("Score_2", (int)tempScore_2);
            PlayerPrefs.SetInt("Score_3", (int)tempScore_3);
            PlayerPrefs.SetString("Version", GameVersion);
        }

        //Initialise les trois scores à 0 s'ils n'existent pas
        if (!PlayerPrefs.HasKey("Score_1"))
            PlayerPrefs.SetInt("Score_1", 0);
        // Missing scores default to 0, so the scores page always shows three numbers.
        if (!PlayerPrefs.HasKey("Score_2"))
            PlayerPrefs.SetInt("Score_2", 0);
        if (!PlayerPrefs.HasKey("Score_3"))
            PlayerPrefs.SetInt("Score_3", 0);

        //Initialise l'option et le booléen lié si les sons sont à ON ou à OFF
        if (!PlayerPrefs.HasKey("Is_FX_Enabled"))
        {
            // Booleans are stored as ints, with true saved as 1. When read back, any non-zero
            // value counts as true. Every toggle defaults to ON.
            IsFXEnabled = true;
            PlayerPrefs.SetInt("Is_FX_Enabled", Convert.ToInt32(true));
        }
        else
            IsFXEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("Is_FX_Enabled"));

        //Initialise l'option et le booléen lié si la musique est à ON ou à OFF
        if (!PlayerPrefs.HasKey("Is_Music_Enabled"))
        {
            IsMusicEnabled = true;
            PlayerPrefs.SetInt("Is_Music_Enabled", Convert.ToInt32(true));
        }
        else
            IsMusicEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("Is_Music_Enabled"));

        //Initialise l'option et le booléen lié si l'accéléromètre est à ON ou à OFF
        if (!PlayerPrefs.HasKey("Is_Accelerometer_Enabled"))
        {
            IsAccelerometerEnabled = true;
            PlayerPrefs.SetInt("Is_Accelerometer_Enabled", Convert.ToInt32(true));
        }
        else
            IsAccelerometerEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("Is_Accelerometer_Enabled"));

        //Initialise l'option et le booléen liées aux messages lors de chaque collision
        if (!PlayerPrefs.HasKey("Is_Collision_Message_Enabled"))
        {
            IsCollisionMessageEnabled = true;
            PlayerPrefs.SetInt("Is_Collision_Message_Enabled", Convert.ToInt32(true));
        }
        else
            IsCollisionMessageEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("Is_Collision_Message_Enabled"));

        //Initialise l'option et le booléen liées aux vibrations lors de chaque collision
        if (!PlayerPrefs.HasKey("Is_Vibrate_Enabled"))
        {
            IsVibrateEnabled = true;
            PlayerPrefs.SetInt("Is_Vibrate_Enabled", Convert.ToInt32(true));
        }
        else
            IsVibrateEnabled = Convert.ToBoolean(PlayerPrefs.GetInt("Is_Vibrate_Enabled"));

        //Initialise le volume des sons
        if (!PlayerPrefs.HasKey("Volume_FX"))
        {
            // On a first run this overrides the 0.5 field initializer. Later runs use the saved
            // value.
            VolumeFX = 0.3f;
            PlayerPrefs.SetFloat("Volume_FX", VolumeFX);
        }
        else
            VolumeFX = PlayerPrefs.GetFloat("Volume_FX");

        //Initialise le volume de la musique
        if (!PlayerPrefs.HasKey("Volume_Music"))
        {
            // The volume is applied to the AudioSource in both branches, before the enabled state
            // is set below.
            VolumeMusic = 0.4f;
            audio.volume = VolumeMusic;
            PlayerPrefs.SetFloat("Volume_Music", VolumeMusic);
        }
        else
        {
            VolumeMusic = PlayerPrefs.GetFloat("Volume_Music");
            audio.volume = VolumeMusic;
        }

        //Initialise la sensibilité de l'accéléromètre
        if (!PlayerPrefs.HasKey("Accelerometer_Sensibility"))
        {
            AccelerometerSensibility = 0.1f;
            PlayerPrefs.SetFloat("Accelerometer_Sensibility", AccelerometerSensibility);
        }
        else
            AccelerometerSensibility = PlayerPrefs.GetFloat("Accelerometer_Sensibility");


        // Music plays only if it is enabled. The saved volume is already in place.
        if (IsMusicEnabled)
            audio.enabled = true;
        else
            audio.enabled = false;

        // Frees assets that are no longer referenced once setup is done.
        Resources.UnloadUnusedAssets();
    }

    private void Update()
    {
        switch (SelectedMenu)
        {
            // On Android the back button arrives as KeyCode.Escape. On the main menu it saves and
            // quits.
            case 0: //Menu principal
                //Touche pour sortir quand l'utilisateur appuis sur la touche échape
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    //Sauvegarde les PlayerPrefs au cas ou
                    PlayerPrefs.Save();

                    //Quitter l'application
                    Application.Quit();
                    break;
                }
                break;
            case 1: //Menu des règles
                //Touche pour sortir quand l'utilisateur appuis sur la touche échape
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    //Le curseur de sélection retourne au menu principal
                    SelectedMenu = 0;
                    break;
                }
                break;
            case 2: //Menu des scores
                //Touche pour sortir quand l'utilisateur appuis sur la touche échape
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    //Le curseur de sélection retourne au menu principal
                    SelectedMenu = 0;
                    break;
                }
                break;
            case 3: //Menu des réglages
                // The music volume follows the slider every frame while the settings are open, so
                // changes are heard at once. It is saved only on leaving.
                audio.volume = VolumeMusic;

                //Touche pour sortir quand l'utilisateur appuis sur la touche échape
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // Escape saves the settings just as the back label does. Other menus return
                    // without saving.
                    SelectedMenu = 0;
                    SaveNewPlayerPrefs(); //Sauvegarde les option faites par l'utilisateur            
                }

                break;
            case 4: //Menu des remerciments
                //Touche pour sortir quand l'utilisateur appuis sur la touche échape
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    //Le curseur de sélection retourne au menu principal
                    SelectedMenu = 0;
                    break;
                }
                break;
        }
    }

    /// <summary>
    /// Labels act as buttons. They are drawn only on Repaint, and clicks are matched by hand with
    /// Rect.Contains only on MouseDown. Each drawn rect must match its hit-test rect.
    /// </summary>
    private void OnGUI()
    {
        // GUI.skin applies only within the current OnGUI call, so it is set again on each call.
        GUI.skin = GUISkin_Slider;
        if (Event.current.type.Equals(EventType.Repaint))
        {
            //Affiche le nom et la version du jeu
            GUI.Label(Rect_GameVersion, GameVersion);

            switch (SelectedMenu)
            {
                case 0: //Menu principal
                    ///Affichage du menu principal

                    //Lance une partie
                    GUI.Label(Rect_Jouer, LangueDuJeu[5], _buttonStyle);
                    //Montre les régles
                    GUI.Label(Rect_Regles, LangueDuJeu[0], _buttonStyle);
                    //Affiche les meilleurs scores
                    GUI.Label(Rect_Scores, LangueDuJeu[3], _buttonStyle);
                    //Permet de quitter le jeu
                    GUI.Label(Rect_Quitter, LangueDuJeu[7], _buttonStyle);

                    //Image de l'engrenage pour entrer dans le menu des options
                    GUI.DrawTexture(Rect_Options, Texture_Gear);
                    //Image du pain d'épice pour afficher les credits
                    GUI.DrawTexture(Rect_Merci, Texture_Thanks);
                    break;

                case 1: //Menu des régles
                    //Retour au menu principal
                    GUI.Label(Rect_Retour, LangueDuJeu[13], _buttonStyle);

                    //Affichage des régles du jeu
                    GUI.Label(Rect_Textes, LangueDuJeu[15] + "\n" + LangueDuJeu[16] + "\n" + LangueDuJeu[17] + "\n" + LangueDuJeu[18] + "\n" + LangueDuJeu[19] + "\n" + LangueDuJeu[20], _simpleTextStyle);
                    break;

                // The scores are read straight from PlayerPrefs on each repaint, best first, each
                // one followed by slot 4.
                case 2: //Menu des scores
                    //Retour au menu principal
                    GUI.Label(Rect_Retour, LangueDuJeu[13], _buttonStyle);

                    //Affichage de tous les scores par ordre de meilleurs au moins bons
                    GUI.Label(Rect_Textes, LangueDuJeu[2] + "\n" + PlayerPrefs.GetInt("Score_1") + LangueDuJeu[4] + "\n" + PlayerPrefs.GetInt("Score_2") + LangueDuJeu[4] + "\n" + PlayerPrefs.GetInt("Score_3") + LangueDuJeu[4], _simpleTextStyle);
                    break;

                case 3: //Menu des réglages
                    //Retour au menu principal
                    GUI.Label(Rect_Retour, LangueDuJeu[13], _buttonStyle);

                    //Variables
                    GUI.Label(new Rect(5, ScreenHeightIn16 * 6, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[8], _optionsTextStyle);
                    // An ON choice is drawn in the left quarter (x = ScreenWidthIn2) and an OFF
                    // choice in the right quarter (x = ScreenWidthIn4 * 3). Rows are counted in
                    // sixteenths: 6 messages, 7 vibrate, 8 accelerometer, 9 sensitivity, 10 FX, 11
                    // FX volume, 12 music, 13 music volume. For a height of 800, ScreenHeightIn16
                    // is 50 and row 6 is at y = 300.
                    if (IsCollisionMessageEnabled)
                        GUI.Label(new Rect(ScreenWidthIn2, ScreenHeightIn16 * 6, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[21] + ">", _optionsChoiceStyle);
                    else
                        GUI.Label(new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 6, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[22] + ">", _optionsChoiceStyle);

                    GUI.Label(new Rect(5, ScreenHeightIn16 * 7, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[1], _optionsTextStyle);
                    if (IsVibrateEnabled)
                        GUI.Label(new Rect(ScreenWidthIn2, ScreenHeightIn16 * 7, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[21] + ">", _optionsChoiceStyle);
                    else
                        GUI.Label(new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 7, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[22] + ">", _optionsChoiceStyle);

                    GUI.Label(new Rect(5, ScreenHeightIn16 * 8, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[12], _optionsTextStyle);
                    if (IsAccelerometerEnabled)
                        GUI.Label(new Rect(ScreenWidthIn2, ScreenHeightIn16 * 8, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[21] + ">", _optionsChoiceStyle);
                    else
                        GUI.Label(new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 8, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[22] + ">", _optionsChoiceStyle);

                    // Only the label is drawn here. The matching slider is drawn at the end of
                    // OnGUI.
                    GUI.Label(new Rect(5, ScreenHeightIn16 * 9, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[6], _optionsTextStyle);

                    GUI.Label(new Rect(5, ScreenHeightIn16 * 10, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[11], _optionsTextStyle);
                    if (IsFXEnabled)
                        GUI.Label(new Rect(ScreenWidthIn2, ScreenHeightIn16 * 10, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[21] + ">", _optionsChoiceStyle);
                    else
                        GUI.Label(new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 10, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[22] + ">", _optionsChoiceStyle);

                    GUI.Label(new Rect(5, ScreenHeightIn16 * 11, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[10], _optionsTextStyle);

                    GUI.Label(new Rect(5, ScreenHeightIn16 * 12, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[9], _optionsTextStyle);
                    if (IsMusicEnabled)
                        GUI.Label(new Rect(ScreenWidthIn2, ScreenHeightIn16 * 12, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[21] + ">", _optionsChoiceStyle);
                    else
                        GUI.Label(new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 12, ScreenWidthIn4, ScreenHeightIn16), "<" + LangueDuJeu[22] + ">", _optionsChoiceStyle);

                    // Reuses slot 10 ("Volume") for the music volume row, as row 11 does for the
                    // FX volume.
                    GUI.Label(new Rect(5, ScreenHeightIn16 * 13, ScreenWidthIn2 - 10, ScreenHeightIn16), LangueDuJeu[10], _optionsTextStyle);
                    break;

                case 4: //Menu des remerciements
                    //Retour au menu principal
                    GUI.Label(Rect_Retour, LangueDuJeu[13], _buttonStyle);

                    //Credits
                    GUI.Label(Rect_Textes, LangueDuJeu[14] + "\nsound-fishing.net\nturbosquid.com\ndafont.com (Typodermic Fonts)\nicones.pro\nOpenGameArt.org (Paul Durand)\nMarek Nowicki (Polish translation)\nEmre Demir (Turkish translation)\nunity3d-france.com\nLeo, Max, Lulu, Sam",
                        _simpleTextStyle);
                    break;
            }
        }


        //Gestion du choix de l'utilisateur avec la souris
        else if (Event.current.type.Equals(EventType.MouseDown))
        {
            switch (SelectedMenu)
            {
                // Each matching branch breaks out, so one tap triggers at most one action. The
                // banner created in Start is removed before loading scene index 3.
                case 0: //Menu principal
                    //Si l'utilisateur appuis sur la zone du rectangle du label Démarrer
                    if (Rect_Jouer.Contains(Event.current.mousePosition))
                    {
                        //On cache la bannière de pub
                        TapForTap.RemoveAdView();

                        //On charge le niveau 1 du jeu
                        Application.LoadLevel(3);
                        break;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle du label Règles
                    if (Rect_Regles.Contains(Event.current.mousePosition))
                    {
                        //Affichage des régles
                        SelectedMenu = 1;
                        break;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle du label Scores
                    if (Rect_Scores.Contains(Event.current.mousePosition))
                    {
                        //Affichage des scores
                        SelectedMenu = 2;
                        break;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle du label Quitter
                    if (Rect_Quitter.Contains(Event.current.mousePosition))
                    {
                        //Sauvegarde les PlayerPrefs au cas ou
                        PlayerPrefs.Save();

                        //Quitter l'application
                        Application.Quit();
                        break;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle du label Options
                    if (Rect_Options.Contains(Event.current.mousePosition))
                    {
                        SelectedMenu = 3;
                        break;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle du label Merci
                    if (Rect_Merci.Contains(Event.current.mousePosition))
                    {
                        // The interstitial prepared in Start is shown when the credits open.
                        TapForTap.ShowInterstitial();
                        SelectedMenu = 4;
                        break;
                    }
                    break;

                case 1: //Menu des régles
                    //Si l'utilisateur appuis sur la zone du rectangle de sortie du menu des régles
                    if (Rect_Retour.Contains(Event.current.mousePosition))
                    {
                        //Le curseur de sélection retourne au menu principal
                        SelectedMenu = 0;
                        break;
                    }
                    break;

                case 2: //Menu des scores
                    //Si l'utilisateur appuis sur la zone du rectangle du label Retourner
                    if (Rect_Retour.Contains(Event.current.mousePosition))
                    {
                        //Le curseur de sélection retourne au menu principal
                        SelectedMenu = 0;
                        break;
                    }
                    break;

                case 3: //Menu des réglages
                    //Si l'utilisateur appuis sur la zone du rectangle du label Retourner
                    if (Rect_Retour.Contains(Event.current.mousePosition))
                    {
                        //Sauvegarde des options
                        SaveNewPlayerPrefs();

                        //Le curseur de sélection retourne au menu principal
                        SelectedMenu = 0;
                        break;
                    }


                    //Si l'utilisateur appuis sur la zone du rectangle du message
                    if (IsCollisionMessageEnabled)
                    {
                        // Each hit rect must be the same as the rect drawn for the current state
                        // in the Repaint branch, or taps would miss the visible label. Only a tap
                        // on the label shown toggles the option.
                        Rect tempRect_CollisionMessage = new Rect(ScreenWidthIn2, ScreenHeightIn16 * 6, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_CollisionMessage.Contains(Event.current.mousePosition))
                            IsCollisionMessageEnabled = !IsCollisionMessageEnabled;
                    }
                    else
                    {
                        Rect tempRect_CollisionMessage = new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 6, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_CollisionMessage.Contains(Event.current.mousePosition))
                            IsCollisionMessageEnabled = !IsCollisionMessageEnabled;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle du vibreur
                    if (IsVibrateEnabled)
                    {
                        Rect tempRect_Vibrate = new Rect(ScreenWidthIn2, ScreenHeightIn16 * 7, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_Vibrate.Contains(Event.current.mousePosition))
                            IsVibrateEnabled = !IsVibrateEnabled;
                    }
                    else
                    {
                        Rect tempRect_Vibrate = new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 7, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_Vibrate.Contains(Event.current.mousePosition))
                            IsVibrateEnabled = !IsVibrateEnabled;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle de l'acceleromètre
                    if (IsAccelerometerEnabled)
                    {
                        Rect tempRect_Acceleration = new Rect(ScreenWidthIn2, ScreenHeightIn16 * 8, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_Acceleration.Contains(Event.current.mousePosition))
                            IsAccelerometerEnabled = !IsAccelerometerEnabled;
                    }
                    else
                    {
                        Rect tempRect_Acceleration = new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 8, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_Acceleration.Contains(Event.current.mousePosition))
                            IsAccelerometerEnabled = !IsAccelerometerEnabled;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle des Sons FX
                    if (IsFXEnabled)
                    {
                        Rect tempRect_FXSound = new Rect(ScreenWidthIn2, ScreenHeightIn16 * 10, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_FXSound.Contains(Event.current.mousePosition))
                            IsFXEnabled = !IsFXEnabled;
                    }
                    else
                    {
                        Rect tempRect_FXSound = new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 10, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_FXSound.Contains(Event.current.mousePosition))
                            IsFXEnabled = !IsFXEnabled;
                    }

                    //Si l'utilisateur appuis sur la zone du rectangle de la musique
                    if (IsMusicEnabled)
                    {
                        Rect tempRect_MusicSound = new Rect(ScreenWidthIn2, ScreenHeightIn16 * 12, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_MusicSound.Contains(Event.current.mousePosition))
                        {
                            IsMusicEnabled = !IsMusicEnabled; //Renverse le choix de l'utilisateur
                            // Only the music toggle takes effect at once, through the AudioSource.
                            // The other toggles only change the flag until SaveNewPlayerPrefs
                            // runs.
                            audio.enabled = false; //Stop la musique du menu
                        }
                    }
                    else
                    {
                        Rect tempRect_MusicSound = new Rect(ScreenWidthIn4 * 3, ScreenHeightIn16 * 12, ScreenWidthIn4, ScreenHeightIn16);
                        if (tempRect_MusicSound.Contains(Event.current.mousePosition))
                        {
                            IsMusicEnabled = !IsMusicEnabled;
                            audio.enabled = true; //Joue la musique du menu
                        }
                    }
                    break;

                case 4: //Menu des remerciements
                    //Si l'utilisateur appuis sur la zone du rectangle du label Retourner
                    if (Rect_Retour.Contains(Event.current.mousePosition))
                    {
                        //Le curseur de sélection retourne au menu principal
                        SelectedMenu = 0;
                        break;
                    }
                    break;
            }

        }

        // The sliders are drawn outside the Repaint/MouseDown split on purpose.
        // GUI.HorizontalSlider has to see every event type (layout, mouse down, drag, repaint) to
        // be drawn and to follow a drag, so it would not work inside either branch.
        if (SelectedMenu == 3)
        {
            // The left and right values are reversed (0.95 to 0.05), so dragging right lowers the
            // sensitivity. The value always stays between 0.05 and 0.95, and the default 0.1 sits
            // near the right end.
            AccelerometerSensibility = GUI.HorizontalSlider(new Rect(ScreenWidthIn2 + 15, ScreenHeightIn16 * 9, ScreenWidthIn2 - 30, ScreenHeightIn16), AccelerometerSensibility, 0.95f, 0.05f, GUISkin_Slider.horizontalSlider, GUISkin_Slider.horizontalSliderThumb);
            // Both volume sliders start at 0.01, so a volume set here is never 0. Muting is done
            // with the ON/OFF toggles.
            VolumeFX = GUI.HorizontalSlider(new Rect(ScreenWidthIn2 + 15, ScreenHeightIn16 * 11, ScreenWidthIn2 - 30, ScreenHeightIn16), VolumeFX, 0.01f, 1, GUISkin_Slider.horizontalSlider, GUISkin_Slider.horizontalSliderThumb);
            VolumeMusic = GUI.HorizontalSlider(new Rect(ScreenWidthIn2 + 15, ScreenHeightIn16 * 13, ScreenWidthIn2 - 30, ScreenHeightIn16), VolumeMusic, 0.01f, 1, GUISkin_Slider.horizontalSlider, GUISkin_Slider.horizontalSliderThumb);
        }
    }

    //Sauvegarde les nouveaux choix faits par l'utilisateur
    private void SaveNewPlayerPrefs()
    {
        // Writes every option, including the slider values, then flushes to disk. It is called
        // only when leaving the settings menu.
        PlayerPrefs.SetInt("Is_Collision_Message_Enabled", Convert.ToInt32(IsCollisionMessageEnabled));
        PlayerPrefs.SetInt("Is_Vibrate_Enabled", Convert.ToInt32(IsVibrateEnabled));
        PlayerPrefs.SetInt("Is_Accelerometer_Enabled", Convert.ToInt32(IsAccelerometerEnabled));
        PlayerPrefs.SetFloat("Accelerometer_Sensibility", AccelerometerSensibility);
        PlayerPrefs.SetInt("Is_FX_Enabled", Convert.ToInt32(IsFXEnabled));
        PlayerPrefs.SetFloat("Volume_FX", VolumeFX);
        PlayerPrefs.SetInt("Is_Music_Enabled", Convert.ToInt32(IsMusicEnabled));
        PlayerPrefs.SetFloat("Volume_Music", VolumeMusic);
        PlayerPrefs.Save();
    }

    //Recherche avec le choix fourni par l'utilisateur la langue correspondante dans les fichiers XML
    private void SearchLanguageXML(int choice)
    {
        string tempLanguageFileToLook = string.Empty;

        // The choice comes from "LanguageChoice". A missing key reads as 0, so French is the
        // default. These names must match text assets under a Resources folder. Any other value
        // leaves the name empty.
        switch (choice)
        {
            case 0: //French (Français)
                tempLanguageFileToLook = "French";
                break;
            case 1: //English (Anglais)
                tempLanguageFileToLook = "English";
                break;
            case 2: //Spanish (Espagnol)
                tempLanguageFileToLook = "Spanish";
                break;
            case 3: //Italian (Italien)
                tempLanguageFileToLook = "Italian";
                break;
            case 4: //German (Allemand)
                tempLanguageFileToLook = "German";
                break;
            case 5: //Polish (Polonais)
                tempLanguageFileToLook = "Polish";
                break;
            case 6: //Turkish (Turc)
                tempLanguageFileToLook = "Turkish";
                break;
        }

        //Chargement du fichier de langue
        string data = LoadXML(tempLanguageFileToLook);
        //Test si les données reçues sont vides ou pas.
        if (data != string.Empty)
        {
            //String recu donc c'est le bon choix de langue
            LanguageStructure languageFile = (LanguageStructure)DeserializeObject(data);
            // The index order is fixed, and OnGUI reads these slots by number: 4 follows each
            // score, 15–20 are the rules lines, 21/22 are ON/OFF. If the data is empty, every slot
            // stays null.
            LangueDuJeu[0] = languageFile.language.Regles;
            LangueDuJeu[1] = languageFile.language.Vibreur;
            LangueDuJeu[2] = languageFile.language.Score;
            LangueDuJeu[3] = languageFile.language.Scores;
            LangueDuJeu[4] = languageFile.language.sec;
            LangueDuJeu[5] = languageFile.language.Jouer;
            LangueDuJeu[6] = languageFile.language.Sensibilite;
            LangueDuJeu[7] = languageFile.language.Quitter;
            LangueDuJeu[8] = languageFile.language.Messages;
            LangueDuJeu[9] = languageFile.language.Musique;
            LangueDuJeu[10] = languageFile.language.Volume;
            LangueDuJeu[11] = languageFile.language.SonsFX;
            LangueDuJeu[12] = languageFile.language.Accelerometre;
            LangueDuJeu[13] = languageFile.language.Retour;
            LangueDuJeu[14] = languageFile.language.MerciA;
            LangueDuJeu[15] = languageFile.language.Caisses;
            LangueDuJeu[16] = languageFile.language.RougeVie;
            LangueDuJeu[17] = languageFile.language.BleueVitesse;
            LangueDuJeu[18] = languageFile.language.VerteBulletTime;
            LangueDuJeu[19] = languageFile.language.JauneTemps;
            LangueDuJeu[20] = languageFile.language.AutresAie;
            LangueDuJeu[21] = languageFile.language.ON;
            LangueDuJeu[22] = languageFile.language.OFF;
        }

    }

    //Chargement physique du fichier de langue XML
    private string LoadXML(string filename)
    {
        //Chargement du fichiers
        TextAsset txt = (TextAsset)Resources.Load(filename, typeof(TextAsset));

        //Renvoie le fichiers sous forme d'un string
        return txt.ToString();
    }

    //Deserializes an xml file
    private object DeserializeObject(string dataToDeserialize)
    {
        //Crée le désérialiseur pour le type LanguageStructure
        XmlSerializer deserializer = new XmlSerializer(typeof(LanguageStructure));
        //Lis le string chargée au préalable
        var stream = new MemoryStream(StringToUTF8ByteArray(dataToDeserialize));
        //Déchiffre le stream reçu
        return deserializer.Deserialize(stream);
    }

    //Convertie d'un string vers un tableau de byte compatible UTF8 (car le XML est en UTF8)
    private byte[] StringToUTF8ByteArray(string stringToConvert)
    {
        // Encodes to UTF-8 bytes with no byte order mark, for the deserializer to read.
        var encoding = new UTF8Encoding();
        return encoding.GetBytes(stringToConvert);
    }
}
