/*
 * Draws modal IMGUI windows over the 3D scene and chooses one in OnGUI by IntegrationWindowID: -1
 * shows nothing, 0 the bilingual intro, 1 the navigation help, and any other value an artwork
 * sheet. Start fills two lists from XML text resources, builds plain textures, loads images, opens
 * the intro and turns off rotation on two MouselookrightClick components. ShowWindowFromID is the
 * entry point for every window: it stores the ID, looks up the artwork entry, loads its picture
 * and restarts a fade coroutine that raises color.a from 0 to 1. Each window copies that alpha
 * into GUI.color, and every way of closing sets the ID back to -1 and turns rotation on again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class IntegrationWindows : MonoBehaviour {
	/// <summary>
	/// -1 means no window, 0 the intro, 1 the navigation help; any other value is an artwork ID,
	/// matched as a string against the XML id and used as the picture's resource name.
	/// </summary>
	int IntegrationWindowID = -1;
	/// <summary>
	/// Only the alpha channel is used; corfunAlp writes it and each window copies it into
	/// GUI.color, so a freshly opened window fades in.
	/// </summary>
	Color color = new Color();
	/// <summary>
	/// Every field holds the raw attribute string from the XML, so width, height and year are shown
	/// exactly as written there.
	/// </summary>
	public struct IntegrationInfo{
		public string id;
		public string title;
		public string width;
		public string height;
		public string year;
		public string room;
		public string desc;
	}
	
	/// <summary>
	/// When no entry matches the requested ID, this holds a default struct whose strings are all
	/// null.
	/// </summary>
	IntegrationInfo mCurrentInfo = new IntegrationInfo();
	Texture mCurrentTexture;
	Texture2D BackGroundTexture;
	Texture2D WhiteTexture;
	Texture2D mKeysTexture;
	Texture2D mMouseTexture;
	Texture2D mOverlayTexture;
	Texture2D mVasaHeader;
	Texture2D mCloseButton;
	/// <summary>
	/// Set by ShowWindowFromID and forced to false in ShowWindow on Android and iPhone, where it
	/// stays false until the next ShowWindowFromID call.
	/// </summary>
	bool mShowHD;
	
	/// <summary>
	/// One instance sits on the main camera and one on the object named "FPS"; EnableCamRotation
	/// always switches both together.
	/// </summary>
	MouselookrightClick mRemoteRotatetop;
	MouselookrightClick mRemoteRotateright;
	
	/// <summary>
	/// The windows pick these texts by list position, not by id, so the order of elements in the
	/// textes file decides which text appears where.
	/// </summary>
	public struct TextesInfo{
		public string id;
		public string txt;
		
	}
	
	//all integrations
	public List<IntegrationInfo> IntegrationElements;
	public List<TextesInfo> TextesElements;
	/// <summary>
	/// Linear search comparing string IDs, so the first matching entry wins; a miss returns a
	/// default struct with null strings.
	/// </summary>
	public IntegrationInfo GetIntegrationInfoFromID(string ID)
	{
		IntegrationInfo ret = new IntegrationInfo();
		for(int i = 0;i<IntegrationElements.Count;i++)
		{
			if(ID == IntegrationElements[i].id)
			{
				ret = IntegrationElements[i];
				break;
			}
		}
		return ret;
	}
	/// <summary>
	/// Every outline element, at any depth, must carry all the attributes read below; a missing one
	/// makes Attributes[...] return null and .Value throw, which stops loading at that element.
	/// </summary>
	void LoadXml()
	{
		
		XmlDocument xmlDoc = new XmlDocument();
		// With no resolver, any external DTD or entity reference in the text is not fetched.
		xmlDoc.XmlResolver = null;
		TextAsset  textXml = ((TextAsset)Resources.Load("integrations",typeof(TextAsset)));
		xmlDoc.LoadXml(textXml.text);
		
		XmlNodeList list = xmlDoc.GetElementsByTagName("outline");
		
		
		for (int i = 0; i < list.Count; i++) {
			IntegrationInfo info;
			info.id = list[i].Attributes["id"].Value;
			info.title = list[i].Attributes["title"].Value;
			info.width = list[i].Attributes["width"].Value;
			info.height = list[i].Attributes["height"].Value;
			info.year = list[i].Attributes["year"].Value;
			info.room = list[i].Attributes["room"].Value;
			info.desc = list[i].Attributes["desc"].Value;
			// Entries keep document order and duplicates are kept; GetIntegrationInfoFromID
			// returns the first one.
			IntegrationElements.Add(info);
		}
		
		
		XmlDocument xmlDoc1 = new XmlDocument();
		xmlDoc1.XmlResolver = null;
		TextAsset  textXml1 = ((TextAsset)Resources.Load("textes",typeof(TextAsset)));
		xmlDoc1.LoadXml(textXml1.text);
		
		XmlNodeList list1 = xmlDoc1.GetElementsByTagName("outline");

		// The windows read positions 0, 1, 4, 5 and 6, so the textes file needs at least seven
		// outline elements.
		for (int i = 0; i < list1.Count; i++) {
			TextesInfo info;
			info.id = list1[i].Attributes["id"].Value;
			info.txt = list1[i].Attributes["text"].Value;
			
			TextesElements.Add(info);
		}
	}
	public int GetCurrentWindowID()
	{
		return IntegrationWindowID;
	}
	/// <summary>
	/// IMGUI can call this several times per frame for layout and repaint, so the chosen window
	/// rebuilds all its styles and controls on each call.
	/// </summary>
	void OnGUI()
	{
		if (IntegrationWindowID == -1)
			return;
		if(IntegrationWindowID == 0)
		{
			ShowWindowIntro();
			return;
		}
		else if(IntegrationWindowID == 1)
		{
			ShowWindowNavigation();
			return;
		}
		ShowWindow();
	}
	
	void Start()
	{
		// Both lists must exist before LoadXml fills them, and ShowWindowFromID searches
		// IntegrationElements, so Start has to run before any window is opened.
		IntegrationElements = new List<IntegrationInfo>();
		TextesElements = new List<TextesInfo>();
		LoadXml();
		
		// A 1x1 texture stretched by the styles; the 90 percent opaque black fills the window
		// boxes and the HD button.
		BackGroundTexture = new Texture2D (1, 1);
		Color clo = new Color(0f,0f,0f,0.9f);
		BackGroundTexture.SetPixel(1, 1, clo);
		BackGroundTexture.Apply();
		
		WhiteTexture = new Texture2D (1, 1);
		Color clow = new Color(1.0f,1.0f,1.0f,1.0f);
		WhiteTexture.SetPixel(1, 1, clow);
		WhiteTexture.Apply();
		
		//non_retina
		string keyID = "IntegrationsPics/1";
		string mouseID = "IntegrationsPics/2";
		
		//retina texture (big)
		keyID = "IntegrationsPics/1-2";
		// These assignments replace the earlier pair, so only the "-2" images are ever loaded.
		mouseID = "IntegrationsPics/2-2";
		
		mKeysTexture = (Texture2D)Resources.Load(keyID, typeof(Texture2D));
		mMouseTexture = (Texture2D)Resources.Load(mouseID,typeof(Texture2D));
		mOverlayTexture = (Texture2D)Resources.Load("IntegrationsPics/3", typeof(Texture2D));
		
		mVasaHeader = (Texture2D)Resources.Load("LogoHeaderBraberix", typeof(Texture2D));
		mCloseButton = (Texture2D)Resources.Load("CloseButton", typeof(Texture2D));

		IntegrationWindows win = Camera.main.GetComponent<IntegrationWindows>();
		// Opens the intro through the IntegrationWindows instance on the main camera as soon as
		// loading ends.
		win.ShowWindowFromID(0,false);
		
		mRemoteRotatetop = Camera.mainCamera.GetComponent<MouselookrightClick>();
		// Rotation stays off until the navigation window's Enter button or a background click
		// turns it on.
		mRemoteRotatetop.SetEnableRotation(false);
		mRemoteRotateright = GameObject.Find("FPS").GetComponent<MouselookrightClick>();
		mRemoteRotateright.SetEnableRotation(false);
		
	}
	public void EnableCamRotation(bool canrotate)
	{
		mRemoteRotatetop.SetEnableRotation(canrotate);
		mRemoteRotateright.SetEnableRotation(canrotate);
	}
	/// <summary>
	/// Turns camera rotation off again on every GUI pass while the intro is up.
	/// </summary>
	public void ShowWindowIntro()
	{
		EnableCamRotation(false);
		float WinWidth = 800;
		float WinHeight = 530;
		
		float textHOffset = 10;
		float textVOffset = 35;
		
		
		//background
		GUI.BeginGroup(new Rect ((Screen.width/2)-(WinWidth/2), (Screen.height/2)-(WinHeight/2), WinWidth, WinHeight ));
		
		// Copies the fade alpha so the box, texts and images all fade in together.
		Color colp = Color.white;
		colp.a = color.a;
		GUI.color = colp;
		
		GUIStyle style = new GUIStyle();
		style.normal.background = BackGroundTexture;
		GUI.Box(new Rect(0,0,WinWidth,WinHeight+textVOffset),"",style);
		
		GUIStyle titleStyle_vbn = new GUIStyle();
		titleStyle_vbn.fontSize = 20;
		titleStyle_vbn.normal.textColor = Color.white;
		titleStyle_vbn.wordWrap = true;
		titleStyle_vbn.alignment = TextAnchor.UpperLeft;
		titleStyle_vbn.fontStyle = FontStyle.Bold;
		
		GUI.Label(new Rect((34+5),42,WinWidth -textHOffset,30),"Bienvenue sur le site de la Fondation Braberix 3D",titleStyle_vbn);
		
		GUIStyle titleStyle_vb = new GUIStyle();
		titleStyle_vb.fontSize = 20;
		titleStyle_vb.normal.textColor = Color.white;
		titleStyle_vb.wordWrap = true;
		titleStyle_vb.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect((34+5),76,WinWidth -textHOffset,30),"Welcome to Foundation Braberix 3D",titleStyle_vb);
		if(mVasaHeader != null)
		{
			GUI.DrawTexture(new Rect(545,27,225,225*0.375f), mVasaHeader);
		}
		
		// An 800 px wide banner divided by this ratio is 136 px tall, placed from y 133 to 269.
		float imageRatio = 5.882352941f;
		if (mCurrentTexture != null)
		{
			GUI.DrawTexture(new Rect(0, 133, WinWidth, WinWidth/imageRatio), mCurrentTexture);
		}
		
		// Positions 0 and 1 of the textes file fill the left and right columns under the banner.
		string desc = TextesElements[0].txt;
		GUIStyle descstyle = new GUIStyle();
		descstyle.fontSize = 15;
		descstyle.normal.textColor = Color.white;
		descstyle.wordWrap = true;
		descstyle.alignment = TextAnchor.UpperLeft;
		descstyle.fontStyle = FontStyle.Bold;
		
		// The WinWidth/2 terms cancel, leaving x 39, y 296 and width 400 - 34 - 27 = 339.
		GUI.Label(new Rect((WinWidth/2) - (WinWidth/2) + 34 + 5, 133 + (WinWidth/2) - (WinWidth/2) + 163, (WinWidth/2) - 34 - 27, 200), desc, descstyle);
		
		
		string desc2 = TextesElements[1].txt;
		GUIStyle descstyle2 = new GUIStyle();
		descstyle2.fontSize = 15;
		descstyle2.normal.textColor = Color.white;
		descstyle2.wordWrap = true;
		descstyle2.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(new Rect(59+360, 133 + (WinWidth/2) - (WinWidth/2) + 163, (WinWidth/2) - 34 - 27, 200), desc2, descstyle2);
		
		
		
		
		GUIStyle btnstyle2 = new GUIStyle();
		btnstyle2.fontSize = 15;
		btnstyle2.normal.background = WhiteTexture;
		btnstyle2.normal.textColor = Color.black;
		btnstyle2.hover.background = WhiteTexture;
		btnstyle2.hover.textColor = Color.black;
		btnstyle2.wordWrap = true;
		btnstyle2.alignment = TextAnchor.MiddleCenter;
		

		// Setting -1 first and then calling ShowWindowFromID(1) switches to the navigation window
		// and restarts its fade from alpha 0.
		if(GUI.Button(new Rect(642, 469, 119, 30), "Suivant / Next",btnstyle2))
		{
			IntegrationWindowID = -1;
			
			ShowWindowFromID(1,false);
			
		}
		
		// The zero-alpha colour makes the full-window button below invisible, so a click anywhere
		// in the intro also moves on to the navigation window.
		Color colb = Color.black;
		colb.a = 0;
		GUI.color = colb;
		
		if (GUI.Button (new Rect (0, 0, WinWidth, WinHeight), "")) {			
			IntegrationWindowID = -1;
			ShowWindowFromID(1,false);
		}
		
		GUI.EndGroup();
		
	}
	/// <summary>
	/// Never disables rotation itself; it is reached from the intro, which already turned it off.
	/// </summary>
	public void ShowWindowNavigation()
	{
		float WinWidth = 800;
		float WinHeight = 530;
		
		float textHOffset = 10;
		float textVOffset = 35;
		
		
		//background
		GUI.BeginGroup(new Rect ((Screen.width/2)-(WinWidth/2), (Screen.height/2)-(WinHeight/2), WinWidth, WinHeight ));
		
		Color colp = Color.white;
		colp.a = color.a;
		GUI.color = colp;
		
		GUIStyle style = new GUIStyle();
		style.normal.background = BackGroundTexture;
		GUI.Box(new Rect(0,0,WinWidth,WinHeight+textVOffset),"",style);
		
		GUIStyle titleStyle_vbn = new GUIStyle();
		titleStyle_vbn.fontSize = 20;
		titleStyle_vbn.normal.textColor = Color.white;
		titleStyle_vbn.wordWrap = true;
		titleStyle_vbn.alignment = TextAnchor.UpperLeft;
		titleStyle_vbn.fontStyle = FontStyle.Bold;
		
		GUI.Label(new Rect((34+5),42,WinWidth -textHOffset,30),"Navigation dans l'espace 3D",titleStyle_vbn);
		
		GUIStyle titleStyle_vb = new GUIStyle();
		titleStyle_vb.fontSize = 20;
		titleStyle_vb.normal.textColor = Color.white;
		titleStyle_vb.wordWrap = true;
		titleStyle_vb.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect((34+5),76,WinWidth -textHOffset,30),"Navigation in 3D space",titleStyle_vb);
		if(mVasaHeader != null)
		{
			GUI.DrawTexture(new Rect(545,27,225,225*0.375f), mVasaHeader);
		}
		
		GUI.DrawTexture(new Rect(85,130,85,134.9206349f), mKeysTexture);
		GUI.DrawTexture(new Rect(335,130,90,142.8571429f), mMouseTexture);
		GUI.DrawTexture(new Rect(579,147,88,101), mOverlayTexture);

		int index0 = 2;
		int index1 = 3;
		
		// The later assignments win, so the two left columns show textes 5 and 6 and the right
		// column shows text 4.
		index0 = 5;
		index1 = 6;
		
		
		string desc = TextesElements[index0].txt;
		GUIStyle descstyle = new GUIStyle();
		descstyle.fontSize = 15;
		descstyle.normal.textColor = Color.white;
		descstyle.wordWrap = true;
		descstyle.alignment = TextAnchor.UpperLeft;
		descstyle.fontStyle = FontStyle.Bold;
		
		GUI.Label(new Rect(57, 285, 199, 100), desc, descstyle);
		
		
		
		string desc1 = TextesElements[index1].txt;
		GUIStyle descstyle1 = new GUIStyle();
		descstyle1.fontSize = 15;
		descstyle1.normal.textColor = Color.white;
		descstyle1.wordWrap = true;
		descstyle1.alignment = TextAnchor.UpperLeft;
		descstyle1.fontStyle = FontStyle.Bold;
		
		GUI.Label(new Rect(310, 285, 177, 100), desc1, descstyle1);
		
		
		string desc2 = TextesElements[4].txt;
		GUIStyle descstyle2 = new GUIStyle();
		descstyle2.fontSize = 15;
		descstyle2.normal.textColor = Color.white;
		descstyle2.wordWrap = true;
		descstyle2.alignment = TextAnchor.UpperLeft;
		descstyle2.fontStyle = FontStyle.Bold;
		
		GUI.Label(new Rect(550, 285, 168, 100), desc2, descstyle2);
		
		
		
		
		
		// These three captions are fixed English strings, not read from the XML.
		string desc0 = "Use your finger to move and point you in the 3D space.";
		GUIStyle descstyle0 = new GUIStyle();
		descstyle0.fontSize = 15;
		descstyle0.normal.textColor = Color.white;
		descstyle0.wordWrap = true;
		descstyle0.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(new Rect(57, 345, 199, 100), desc0, descstyle0);
		
		
		string descmouse = "Use your two fingers to observe the 3D space";
		GUIStyle descstylemouse = new GUIStyle();
		descstylemouse.fontSize = 15;
		descstylemouse.normal.textColor = Color.white;
		descstylemouse.wordWrap = true;
		descstylemouse.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(new Rect(310, 350, 177, 100), descmouse, descstylemouse);
		
		
		
		
		string descoverlay = "Discover information about artworks by clicking the icon.";
		GUIStyle descstyleover = new GUIStyle();
		descstyleover.fontSize = 15;
		descstyleover.normal.textColor = Color.white;
		descstyleover.wordWrap = true;
		descstyleover.alignment = TextAnchor.UpperLeft;
		
		GUI.Label(new Rect(550, 379, 168, 100), descoverlay, descstyleover);
		
		
		GUIStyle btnstyle2 = new GUIStyle();
		btnstyle2.fontSize = 15;
		btnstyle2.normal.background = WhiteTexture;
		btnstyle2.normal.textColor = Color.black;
		btnstyle2.hover.background = WhiteTexture;
		btnstyle2.hover.textColor = Color.black;
		btnstyle2.wordWrap = true;
		btnstyle2.alignment = TextAnchor.MiddleCenter;
		
		// Enter closes every window and gives the camera its rotation back.
		if(GUI.Button(new Rect(642, 469, 119, 30), "Entrez / Enter",btnstyle2))
		{
			IntegrationWindowID = -1;
			EnableCamRotation(true);
			
		}
		
		Color colb = Color.black;
		colb.a = 0;
		GUI.color = colb;
		
		// Clicking anywhere inside the help window has the same effect as Enter.
		if (GUI.Button (new Rect (0, 0, WinWidth, WinHeight), "")) {			
			IntegrationWindowID = -1;
			EnableCamRotation(true);
		}
		
		GUI.EndGroup();
		
	}
	
	public void ShowWindow()
	{
		
		EnableCamRotation(false);
		
		// WinWidth is an int, so halfWidth is exactly 350 and the group's x offset uses integer
		// division.
		int WinWidth = 700;
		float WinHeight = 530;
		float imageHOffset = 10;
		float imageVOffset = 10;
		
		float textHOffset = 10;
		float textVOffset = 35;

		float btnVOffset = 10;
		
		
		//background
		GUI.BeginGroup(new Rect ((Screen.width/2)-(WinWidth/2), (Screen.height/2)-(WinHeight/2), WinWidth, WinHeight ));
		
		Color col = Color.white;
		col.a = color.a;
		GUI.color = col;

		GUIStyle style = new GUIStyle();
		style.normal.background = BackGroundTexture;
		GUI.Box(new Rect(0,0,WinWidth,WinHeight+textVOffset),"",style);
		
		int halfWidth = WinWidth/2;
		
		bool squareImage = false;
		
		// These five artwork IDs get an image height equal to halfWidth instead of the taller
		// ratio.
		if(IntegrationWindowID == 113||IntegrationWindowID == 115||IntegrationWindowID == 116||IntegrationWindowID == 118||IntegrationWindowID == 117)
		{
			squareImage = true;
		}
		

	// The image is 350 - 10 - 10 = 330 px wide; its height is 350 * 1.3111, about 459 px, or 350
	// px for the listed IDs.
	float imageRatio = 1.3111110777777777777788888888888888888888888889f;
		if (mCurrentTexture != null)
		{
			if(squareImage)
			imageRatio = 1.0f;
			GUI.DrawTexture(new Rect(imageHOffset+5,imageVOffset+10,halfWidth-textHOffset-btnVOffset, halfWidth*imageRatio), mCurrentTexture);
		}
		// Below 10 characters the title keeps 45 pt. Below 14 it uses 30 pt, and from 14 on it uses
		// 25 pt.
		int fontSize = 45;
		// Reads Length from the looked-up entry, so the ID must exist in the integrations XML; a
		// missing one leaves title null.
		int titleLength = mCurrentInfo.title.Length;
		if( titleLength < 10 )
		{	
		}
		else if( titleLength < 14 )
		{
			fontSize = 30;
		}
		else
		{
			fontSize = 25;
		}
		
	
		
		GUIStyle titleStyle = new GUIStyle();
		titleStyle.fontSize = fontSize;
		titleStyle.normal.textColor = Color.white;
		titleStyle.wordWrap = true;
		titleStyle.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(halfWidth+textHOffset,imageVOffset,halfWidth-textHOffset,50),mCurrentInfo.title,titleStyle);
		
		// The description normally starts below the dimensions, year and room lines at y 137; IDs
		// 150 and 153 skip those lines and start it at y 90.
		float lastinf = imageVOffset+127;
		if(IntegrationWindowID == 153||IntegrationWindowID == 150)
		{
			lastinf = imageVOffset+80;
		}
		else
		{
			//width
			GUIStyle titleStyle2 = new GUIStyle();
			titleStyle2.fontSize = 25;
			titleStyle2.normal.textColor = Color.white;
			titleStyle2.wordWrap = true;
			titleStyle2.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(halfWidth+textHOffset,imageVOffset+50,halfWidth-textHOffset,25),"Dimensions: "+mCurrentInfo.width+" X "+mCurrentInfo.height+" cm",titleStyle2);
			
			//year
			GUIStyle titleStyle3 = new GUIStyle();
			titleStyle3.fontSize = 25;
			titleStyle3.normal.textColor = Color.white;
			titleStyle3.wordWrap = true;
			titleStyle3.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(halfWidth+textHOffset,imageVOffset+75,halfWidth-textHOffset,25),"Année: "+mCurrentInfo.year,titleStyle3);
			
			//room
			GUIStyle titleStyle4 = new GUIStyle();
			titleStyle4.fontSize = 25;
			titleStyle4.normal.textColor = Color.white;
			titleStyle4.wordWrap = true;
			titleStyle4.alignment = TextAnchor.UpperLeft;
			GUI.Label(new Rect(halfWidth+textHOffset,imageVOffset+100,halfWidth-textHOffset,25),"Salle: "+mCurrentInfo.room,titleStyle4);
		}
		
		GUIStyle btnstyle = new GUIStyle();
		btnstyle.fontSize = 17;
		btnstyle.normal.background = mCloseButton;
		btnstyle.normal.textColor = Color.white;
		btnstyle.hover.textColor = Color.green;
		btnstyle.wordWrap = true;
		btnstyle.alignment = TextAnchor.MiddleCenter;
		
		//close
		if(GUI.Button(new Rect(WinWidth - 30,0,30,30),"",btnstyle))
		{
			// The close button in the top-right corner hides the sheet and turns camera rotation
			// back on.
			IntegrationWindowID = -1;
			EnableCamRotation(true);
		}
		
		//text desc
		
		GUIStyle descStyle = new GUIStyle();
		descStyle.fontSize = 18;
		descStyle.normal.textColor = Color.white;
		descStyle.wordWrap = true;
		
		
		GUI.Label(new Rect(halfWidth+textHOffset,lastinf,halfWidth-textHOffset - 15,150),mCurrentInfo.desc,descStyle);
		
		
		GUIStyle btnstyle1 = new GUIStyle();
		btnstyle1.fontSize = 17;
		
		btnstyle1.normal.background = BackGroundTexture;
		btnstyle1.normal.textColor = Color.white;
		btnstyle1.hover.textColor = Color.green;
		btnstyle1.wordWrap = true;
		btnstyle1.alignment = TextAnchor.MiddleCenter;
		
		// Always uses the tall ratio, so the HD button sits at about 350 * 1.3111 + 10 + 10,
		// roughly y 479, even when the image is square.
		float posertop = halfWidth*1.3111110777777777777788888888888888888888888889f+imageVOffset;
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			mShowHD = false;
		}
		if(mShowHD)
		if(GUI.Button(new Rect(halfWidth+textHOffset,posertop+10,halfWidth-textHOffset-btnVOffset, 26),"Découvrir en Haute Résolution",btnstyle1))
		{
			// ExternalEval runs script in the hosting web page, for ID 112 the call
			// ShowIntegrationInBrowser('112'); the window then closes.
			Application.ExternalEval( "ShowIntegrationInBrowser('" + string.Format("{0}", IntegrationWindowID) + "')" ); 
			IntegrationWindowID = -1;
			EnableCamRotation(true);
		}
		
		Color colb = Color.black;
		colb.a = 0;
		GUI.color = colb;
		
		// Covers the full box height of 565, so a click anywhere in the sheet closes it.
		if (GUI.Button (new Rect (0, 0, WinWidth, WinHeight+textVOffset), "")) {			
			IntegrationWindowID = -1;
			EnableCamRotation(true);
		}
		
		GUI.EndGroup();
	}
	/// <summary>
	/// Also opens the intro (0) and navigation (1) windows; those IDs match no XML entry, so
	/// mCurrentInfo holds null strings while they are shown.
	/// </summary>
	public void ShowWindowFromID(int IntegrationID,bool showHD)
	{
	
		// Starting at alpha 0 keeps the new window invisible until the first coroutine step, with
		// no flash at full opacity.
		color.a = 0;
		mCurrentInfo = GetIntegrationInfoFromID(string.Format("{0}", IntegrationID));
		IntegrationWindowID = IntegrationID;
		mShowHD = showHD;
		// Resources.Load returns null when no picture exists under this ID, and the windows then
		// skip drawing the image.
		mCurrentTexture = ((Texture)Resources.Load("IntegrationsPics/"+string.Format("{0}", IntegrationID), typeof(Texture)));
		Debug.Log("GETTING : inte"+string.Format("{0}", IntegrationID));
		// Cancels any fade still running, so a window opened mid-fade starts again from 0 instead
		// of two coroutines writing color.a.
		StopAllCoroutines();
		StartCoroutine(corfunAlp(0f, 1f, 1));
	}
	public IEnumerator corfunAlp(float floWai, float floDur, int intAlpGoa)//coroutine défini un fondu du niveau de transparence. 0≤floWai, floDur≤∞, 0≤intAlpGoa≤1
	{
		// For a goal of 1 the value starts at 0 and the step sign becomes +1; for 0 it starts at 1
		// with sign -1.
		float floAlp = 1 - intAlpGoa;
		intAlpGoa = 2 * intAlpGoa - 1;
		yield return new WaitForSeconds(floWai);
		while (floAlp >= 0f && floAlp <= 1f) {
			// The alpha is written before each increment, so only values in 0..1 reach the GUI;
			// with floDur 1 a frame of 0.02 s adds 0.02, taking about 50 frames.
			color.a = floAlp;
			floAlp += Time.deltaTime / floDur * intAlpGoa;
			yield return true;
		}
		// The loop exits once the value passes 0 or 1, so the clamp lands exactly on the goal.
		color.a = Mathf.Clamp01(floAlp);
	}

}
