/*
 * Global game state kept in static fields and shared by every scene. There are no methods here:
 * other scripts read and write the fields directly. Drink and mainmenu use the sound manager, the
 * minigame scripts use the basket lists and the miss counter, and ecranScore reads and persists
 * the fork flags. Several collections are keyed by the same group names, so their spellings must
 * stay identical across the dictionaries and allGroups.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public static class Data
{
	

	/// <summary>
	/// Set by mainmenu only when a "soundmanager" object exists in the scene, so it can stay null;
	/// callers such as Drink check for null before using it.
	/// </summary>
	public static  soundManager sound_manager;
	public static string modeJeu="normal";



	public static bool musicOn=true;

	public static bool transfoCalculed = false;
	public static bool jaugeCalculed = false;

	public static int stepTraining=0;

	/// <summary>
	/// Same order as famillesMonstresTitle, so index i refers to the same family in both; only the
	/// energetic entry differs (plural here, singular there), and couleursFamilles is keyed with
	/// this plural spelling.
	/// </summary>
	static public List<string> famillesMonstres = new List<string>(new string[]{"fonctionnel","bâtisseur","énergétiques","malbouffe"});
	static public List<string> famillesMonstresTitle = new List<string>(new string[]{"fonctionnel","bâtisseur","énergétique","malbouffe"});

	public static Dictionary<string, Color> couleursFamilles = new Dictionary<string, Color>() {
		{ "fonctionnel", Color.green },
		{ "bâtisseur", Color.red },
		{ "énergétiques", Color.yellow },
		{ "malbouffe", Color.magenta }
	};

	/// <summary>
	/// Colour components are 0–1 floats; the keys must match the strings in allGroups exactly,
	/// including the missing accent in "feculents".
	/// </summary>
	public static Dictionary<string, Color> couleursGroupes = new Dictionary<string, Color>()
	{
		{ "fruits et légumes", new Color(0.38039216f,0.64705884f,0.1882353f) },
		{ "feculents", new Color(0.69803923f,0.4392157f,0.078431375f) },
		{ "produit laitier", new Color(0.2627451f,0.5411765f,0.78431374f) },
		{ "viande et poissons", new Color(0.78431374f,0.29803923f,0.2627451f) },
		{ "produit gras", new Color(0.99215686f,0.85490197f,0.0627451f) },
		{ "boisson", new Color(0.85490197f,0.78431374f,0.78431374f) },
		{ "malbouffe", new Color(0.78431374f,0.26666668f,0.54901963f) }
	}; 

	public static float coeffHumeur = 1f;
	public static float coeffEquilibre = 1f;
	public static float coeffQuantité = 1f;
	public static bool firstLaunch = true;
	public static string persoSelected = "Marie";

	public static List<List<int>> niveaux = new List<List<int>>{
		new List<int>{1},
		new List<int>{0,1,2},
		new List<int>{0,1,2,0,1,2,0,1,2},
	};

	/// <summary>
	/// Three rows of three flags. ecranScore labels column 0 Humeur, 1 Quantité and 2 Équilibre,
	/// ORs the rows with the values saved in PlayerPrefs and writes all nine cells back, so
	/// changing the shape changes the saved layout.
	/// </summary>
	public static List<List<bool>> fourchettes = new List<List<bool>>{
		new List<bool>{false,false,false},
		new List<bool>{false,false,false},
		new List<bool>{false,false,false},
	};


	public static int currenrtLvl;

	public static List<bool> lvlUnlocked = new List<bool>{true,true,false};

	/// <summary>
	/// These strings are the keys of dicoListes and calLimit, so moments[moment] looks up both; for
	/// example moment 1 gives "MIDI", a ten-entry list and a limit of 700.
	/// </summary>
	public static List<string> moments = new List<string>{"MATIN","MIDI","SOIR"};
	public static int moment = 0;

	public static int lvlProgression=0;
	public static float currentJaugeSante=0f;

	/*
	quoi faire dans l'ecran de resultat
	 */
	public static float diffHumeur=0f;
	public static float diffEquilibre=0f;
	public static float diffQuantité=0f;
	public static float currentQuantity=0f;

	/*
	liste d'aliment du jours a mettre a jour depeondant si on a frigo OU pplacard de ce matin/midi/soir
	 */
	public static List<alimentClass> alimsEatenDay = new List<alimentClass>();
	public static List<sauceClass> sauceEatenDay = new List<sauceClass>();
	



	/// <summary>
	/// A group listed twice appears twice in the meal; the morning list has 7 entries and the noon
	/// and evening lists have 10.
	/// </summary>
	public static List<string> listeMatin = new List<string>{"fruits et légumes","feculents","feculents","produit laitier","produit gras","boisson","boisson"};
	public static List<string> listeMidi = new List<string>{"fruits et légumes","fruits et légumes","feculents","feculents","produit laitier","viande et poissons","produit gras","produit gras","boisson","boisson"};
	public static List<string> listeSoir = new List<string>{"fruits et légumes","fruits et légumes","feculents","feculents","produit laitier","viande et poissons","produit gras","produit gras","boisson","boisson"};
	/// <summary>
	/// The values are the same list objects as listeMatin, listeMidi and listeSoir, not copies, so
	/// a change made through either name is seen through the other.
	/// </summary>
	public static Dictionary<string, List<string>> dicoListes = new Dictionary<string, List<string>>(){
		{"MATIN",listeMatin},
		{"MIDI",listeMidi},
		{"SOIR",listeSoir}
		};

	public static Dictionary<string, int> calLimit = new Dictionary<string, int>() { {"MATIN",500},{"MIDI",700},{"SOIR",700} };

	/// <summary>
	/// Uses the same seven keys as allGroups, each starting at 0.
	/// </summary>
	public static Dictionary<string, int> nbPortions = new Dictionary<string, int>()
	{
		{ "fruits et légumes", 0 },
		{ "feculents", 0 },
		{ "produit laitier", 0 },
		{ "viande et poissons", 0 },
		{ "produit gras", 0 },
		{ "boisson", 0 },
		{ "malbouffe", 0 }
	};

	/// <summary>
	/// The recommended counts add up to 26 portions across the seven groups.
	/// </summary>
	public static Dictionary<string, int> nbPortionsRecommended = new Dictionary<string, int>()
	{
		{ "fruits et légumes", 5 },
		{ "feculents", 6 },
		{ "produit laitier", 3 },
		{ "viande et poissons", 2 },
		{ "produit gras", 4 },
		{ "boisson", 5 },
		{ "malbouffe", 1 }
	};

	public static Dictionary<string, int> nbPortionsRecommendedforLVL = new Dictionary<string, int>()
	{
		{ "fruits et légumes", 0 },
		{ "feculents", 0 },
		{ "produit laitier", 0 },
		{ "viande et poissons", 0 },
		{ "produit gras", 0 },
		{ "boisson", 0 },
		{ "malbouffe", 0 }
	};

	/// <summary>
	/// Same seven names and the same spellings as the keys of the portion and colour dictionaries,
	/// so it can be used to iterate over them.
	/// </summary>
	public static string[] allGroups = new string[]{ "fruits et légumes", "feculents", "produit laitier", "viande et poissons", "produit gras","boisson","malbouffe" };


	/// <summary>
	/// No initializer, so this stays null until another script assigns it; the same holds for
	/// allBoissons and the sauce lists.
	/// </summary>
	public static List<alimentClass> allAliments;

	public static List<alimentClass> allBoissons;

	public static List<sauceClass> allSauces;
	public static List<sauceClass> allSauceCached;

	public static float bonheurOfDay = 0f;
	public static float equilibreOfDay = 0f;
	public static float quantityOfDay = 0f;
	public static float quantityMax = 0f;

	public static bool winEquilibre = false;


	/*
	Others data
	 */
	public static List<string> paniers = new List<string>{"panier1","panier2","panier3"};

	public static List<alimentClass> miniGame_goodsAlims = new List<alimentClass>();
	public static List<alimentClass> miniGame_badsAlims = new List<alimentClass>();
	/// <summary>
	/// Three inner lists, the same count as paniers, so an index obtained from paniers.IndexOf
	/// selects the matching basket's list.
	/// </summary>
	public static List<List<alimentClass>> miniGame_GoodAmimsByPanier = new List<List<alimentClass>>(){new List<alimentClass>(),new List<alimentClass>(),new List<alimentClass>()};
	public static List<List<alimentClass>> miniGame_BadAmimsByPanier = new List<List<alimentClass>>(){new List<alimentClass>(),new List<alimentClass>(),new List<alimentClass>()};


	/// <summary>
	/// alimScript increments this each time an item slides off the bottom without being grabbed.
	/// </summary>
	public static int nb_miss = 0;

	/// <summary>
	/// dontdisable.repop reactivates every object in this list.
	/// </summary>
	public static List<GameObject> savedNourrir = new List<GameObject>();
	public static bool minijeuDone = false;


	

}
