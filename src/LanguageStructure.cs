//Structure du fichier de langue XML (Resources/<Langue>.xml) lue par XmlSerializer
public class LanguageStructure {

    //Textes de la langue choisie
    public Language language;
}

//Les 23 textes du jeu, lus dans LangueDuJeu par SearchLanguageXML
public class Language {
    public string Regles;
    public string Vibreur;
    public string Score;
    public string Scores;
    public string sec;
    public string Jouer;
    public string Sensibilite;
    public string Quitter;
    public string Messages;
    public string Musique;
    public string Volume;
    public string SonsFX;
    public string Accelerometre;
    public string Retour;
    public string MerciA;
    public string Caisses;
    public string RougeVie;
    public string BleueVitesse;
    public string VerteBulletTime;
    public string JauneTemps;
    public string AutresAie;
    public string ON;
    public string OFF;
}
