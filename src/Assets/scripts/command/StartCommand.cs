/*
 * Boots the game: it resets the game and map models, loads every language's UI strings from the
 * XML file ly.cd into iGamePorxy.languageDic, then creates the start panel under the UI camera.
 * Each language element becomes one inner dictionary keyed by its numeric id. That dictionary
 * holds the id and name attributes plus the text of a fixed list of child tags, each stored under
 * its tag name. Any malformed language element throws before the start panel is created, so the UI
 * only appears once every language has been read.
 */
using System.Collections.Generic;
using Assets.scripts.command;
using Assets.scripts.model;
using UnityEngine;
using Assets.scripts.@global;
using Assets.scripts.ievent;
using strange.extensions.command.impl;


namespace Assets.scripts.command
{
	class StartCommand: EventCommand
	{

		[Inject]
		public IMapPorxy iMapPorxy { get; set; }

	    [Inject]
	    public IGamePorxy iGamePorxy { get; set; }

		public override void Execute()
		{
            // Both models are initialised before the XML is read, so the language entries below
            // are written into the state that init leaves behind.
            iGamePorxy.init();
            iMapPorxy.init();
		    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		    // With no resolver, Load does not fetch external DTDs or entities that the file
		    // references.
		    xmlDoc.XmlResolver = null;
		    // The relative path is resolved against the process's current working directory. A
		    // missing or malformed file throws, and the start panel is then never created.
		    xmlDoc.Load("ly.cd");
		    // The root element's own name is never checked; only its language descendants matter.
		    System.Xml.XmlElement gameKeysNode = xmlDoc.DocumentElement;
		    // Matches language elements at any depth under the root, in document order.
		    System.Xml.XmlNodeList lanList = gameKeysNode.GetElementsByTagName("language");
		    foreach (System.Xml.XmlNode lan in lanList)
		    {
		        // GetElementsByTagName returns only element nodes, so this cast always succeeds.
		        System.Xml.XmlElement lanElement = (System.Xml.XmlElement)lan;
                string id = lanElement.GetAttribute("id");
		        // A missing or non-numeric id attribute makes int.Parse throw. An id of "2"
		        // becomes key 2.
		        int intId = int.Parse(id);
		        string name = lanElement.GetAttribute("name");
                // A fresh dictionary replaces any earlier entry, so when two language elements
                // share an id the later one wins completely.
                iGamePorxy.languageDic[intId] = new Dictionary<string, string>();
                // The raw id string and the name attribute are kept alongside the texts, so
                // languageDic[2]["id"] is "2".
                iGamePorxy.languageDic[intId]["id"] = id;
                iGamePorxy.languageDic[intId]["name"] = name;
                // Each key takes the text of the first descendant element with the same tag name,
                // nested ones included. If a language lacks that tag, the list index yields null
                // and reading InnerText throws, which aborts the whole load.
                iGamePorxy.languageDic[intId]["start"] = lanElement.GetElementsByTagName("start")[0].InnerText;
                iGamePorxy.languageDic[intId]["howtoplay"] = lanElement.GetElementsByTagName("howtoplay")[0].InnerText;
                iGamePorxy.languageDic[intId]["exitgame"] = lanElement.GetElementsByTagName("exitgame")[0].InnerText;
                iGamePorxy.languageDic[intId]["la"] = lanElement.GetElementsByTagName("la")[0].InnerText;
                iGamePorxy.languageDic[intId]["f5"] = lanElement.GetElementsByTagName("f5")[0].InnerText;
                iGamePorxy.languageDic[intId]["direction"] = lanElement.GetElementsByTagName("direction")[0].InnerText;
                iGamePorxy.languageDic[intId]["fire"] = lanElement.GetElementsByTagName("fire")[0].InnerText;
                iGamePorxy.languageDic[intId]["firewithforce"] = lanElement.GetElementsByTagName("firewithforce")[0].InnerText;
                iGamePorxy.languageDic[intId]["bomb"] = lanElement.GetElementsByTagName("bomb")[0].InnerText;
                iGamePorxy.languageDic[intId]["longpress"] = lanElement.GetElementsByTagName("longpress")[0].InnerText;
                iGamePorxy.languageDic[intId]["or"] = lanElement.GetElementsByTagName("or")[0].InnerText;
                // The key is spelled pahsed exactly as the tag is, and any reader of languageDic
                // must use that same spelling.
                iGamePorxy.languageDic[intId]["pahsed"] = lanElement.GetElementsByTagName("pahsed")[0].InnerText;
                iGamePorxy.languageDic[intId]["okiremember"] = lanElement.GetElementsByTagName("okiremember")[0].InnerText;
                iGamePorxy.languageDic[intId]["mission"] = lanElement.GetElementsByTagName("mission")[0].InnerText;
                iGamePorxy.languageDic[intId]["resume"] = lanElement.GetElementsByTagName("resume")[0].InnerText;
                iGamePorxy.languageDic[intId]["quit"] = lanElement.GetElementsByTagName("quit")[0].InnerText;
                // Five map texts are read, map1 to map5; a map6 tag in the file would be ignored
                // because only listed tags are copied.
                iGamePorxy.languageDic[intId]["map1"] = lanElement.GetElementsByTagName("map1")[0].InnerText;
                iGamePorxy.languageDic[intId]["map2"] = lanElement.GetElementsByTagName("map2")[0].InnerText;
                iGamePorxy.languageDic[intId]["map3"] = lanElement.GetElementsByTagName("map3")[0].InnerText;
                iGamePorxy.languageDic[intId]["map4"] = lanElement.GetElementsByTagName("map4")[0].InnerText;
                iGamePorxy.languageDic[intId]["map5"] = lanElement.GetElementsByTagName("map5")[0].InnerText;
                iGamePorxy.languageDic[intId]["enter"] = lanElement.GetElementsByTagName("enter")[0].InnerText;
                iGamePorxy.languageDic[intId]["gameover"] = lanElement.GetElementsByTagName("gameover")[0].InnerText;
                iGamePorxy.languageDic[intId]["need"] = lanElement.GetElementsByTagName("need")[0].InnerText;
                iGamePorxy.languageDic[intId]["ok"] = lanElement.GetElementsByTagName("ok")[0].InnerText;
                // XH and XH1 to XH6 are distinct tag names. Matching is exact, so XH does not pick
                // up XH1.
                iGamePorxy.languageDic[intId]["XH"] = lanElement.GetElementsByTagName("XH")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH1"] = lanElement.GetElementsByTagName("XH1")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH2"] = lanElement.GetElementsByTagName("XH2")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH3"] = lanElement.GetElementsByTagName("XH3")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH4"] = lanElement.GetElementsByTagName("XH4")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH5"] = lanElement.GetElementsByTagName("XH5")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH6"] = lanElement.GetElementsByTagName("XH6")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY"] = lanElement.GetElementsByTagName("JSY")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY1"] = lanElement.GetElementsByTagName("JSY1")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY2"] = lanElement.GetElementsByTagName("JSY2")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY3"] = lanElement.GetElementsByTagName("JSY3")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY4"] = lanElement.GetElementsByTagName("JSY4")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY5"] = lanElement.GetElementsByTagName("JSY5")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY6"] = lanElement.GetElementsByTagName("JSY6")[0].InnerText;
                // ITM1 through ITM21 are read one by one, so every language element must contain
                // all 21 of these tags.
                iGamePorxy.languageDic[intId]["ITM1"] = lanElement.GetElementsByTagName("ITM1")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM2"] = lanElement.GetElementsByTagName("ITM2")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM3"] = lanElement.GetElementsByTagName("ITM3")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM4"] = lanElement.GetElementsByTagName("ITM4")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM5"] = lanElement.GetElementsByTagName("ITM5")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM6"] = lanElement.GetElementsByTagName("ITM6")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM7"] = lanElement.GetElementsByTagName("ITM7")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM8"] = lanElement.GetElementsByTagName("ITM8")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM9"] = lanElement.GetElementsByTagName("ITM9")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM10"] = lanElement.GetElementsByTagName("ITM10")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM11"] = lanElement.GetElementsByTagName("ITM11")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM12"] = lanElement.GetElementsByTagName("ITM12")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM13"] = lanElement.GetElementsByTagName("ITM13")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM14"] = lanElement.GetElementsByTagName("ITM14")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM15"] = lanElement.GetElementsByTagName("ITM15")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM16"] = lanElement.GetElementsByTagName("ITM16")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM17"] = lanElement.GetElementsByTagName("ITM17")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM18"] = lanElement.GetElementsByTagName("ITM18")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM19"] = lanElement.GetElementsByTagName("ITM19")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM20"] = lanElement.GetElementsByTagName("ITM20")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM21"] = lanElement.GetElementsByTagName("ITM21")[0].InnerText;
                // Adding a string needs a new tag in every language element of ly.cd and a
                // matching line here.
                iGamePorxy.languageDic[intId]["CSA"] = lanElement.GetElementsByTagName("CSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["NSA"] = lanElement.GetElementsByTagName("NSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["COMP"] = lanElement.GetElementsByTagName("COMP")[0].InnerText;
                iGamePorxy.languageDic[intId]["INSA"] = lanElement.GetElementsByTagName("INSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["REC"] = lanElement.GetElementsByTagName("REC")[0].InnerText;
                iGamePorxy.languageDic[intId]["DELSA"] = lanElement.GetElementsByTagName("DELSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["INBJZ"] = lanElement.GetElementsByTagName("INBJZ")[0].InnerText;
                iGamePorxy.languageDic[intId]["CF"] = lanElement.GetElementsByTagName("CF")[0].InnerText;
                iGamePorxy.languageDic[intId]["LK"] = lanElement.GetElementsByTagName("LK")[0].InnerText;
                iGamePorxy.languageDic[intId]["LUNEED"] = lanElement.GetElementsByTagName("LUNEED")[0].InnerText;
                iGamePorxy.languageDic[intId]["DELMSG"] = lanElement.GetElementsByTagName("DELMSG")[0].InnerText;
                iGamePorxy.languageDic[intId]["Y"] = lanElement.GetElementsByTagName("Y")[0].InnerText;
                // Y and N are one-letter tag names, read the same way as the rest.
                iGamePorxy.languageDic[intId]["N"] = lanElement.GetElementsByTagName("N")[0].InnerText;

            }
            // Reached only after every language parsed without error, so the start panel is
            // created with languageDic already filled.
            CreatUI.getInstance().creatPanel("ui/start", "UI Root/Camera");
		}
	}
}
