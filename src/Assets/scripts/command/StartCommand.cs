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

		/// <summary>
		/// The start panel opens only after every language entry has parsed. Any exception in the
		/// loop stops before it opens.
		/// </summary>
		public override void Execute()
		{
            // Both proxies are initialised before the language table is filled.
            iGamePorxy.init();
            iMapPorxy.init();
		    System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		    // With no resolver, external resources named in the file are not fetched while
		    // loading.
		    xmlDoc.XmlResolver = null;
		    // A relative path, resolved against the process working directory. A missing file or
		    // malformed XML throws here.
		    xmlDoc.Load("ly.cd");
		    System.Xml.XmlElement gameKeysNode = xmlDoc.DocumentElement;
		    // Matches language elements at any depth under the root, in document order.
		    System.Xml.XmlNodeList lanList = gameKeysNode.GetElementsByTagName("language");
		    foreach (System.Xml.XmlNode lan in lanList)
		    {
		        System.Xml.XmlElement xmlElement_0 = (System.Xml.XmlElement)lan;
                string id = xmlElement_0.GetAttribute("id");
		        // A missing or non-numeric id throws, aborting the whole load.
		        int intId = int.Parse(id);
		        string name = xmlElement_0.GetAttribute("name");
                // A repeated id replaces the earlier language's table instead of merging into it.
                iGamePorxy.languageDic[intId] = new Dictionary<string, string>();
                iGamePorxy.languageDic[intId]["id"] = id;
                iGamePorxy.languageDic[intId]["name"] = name;
                // Every tag below must exist inside this language element. A missing tag makes [0]
                // null, and reading InnerText then throws. If nested copies exist, the first in
                // document order wins.
                iGamePorxy.languageDic[intId]["start"] = xmlElement_0.GetElementsByTagName("start")[0].InnerText;
                iGamePorxy.languageDic[intId]["howtoplay"] = xmlElement_0.GetElementsByTagName("howtoplay")[0].InnerText;
                iGamePorxy.languageDic[intId]["exitgame"] = xmlElement_0.GetElementsByTagName("exitgame")[0].InnerText;
                iGamePorxy.languageDic[intId]["la"] = xmlElement_0.GetElementsByTagName("la")[0].InnerText;
                iGamePorxy.languageDic[intId]["f5"] = xmlElement_0.GetElementsByTagName("f5")[0].InnerText;
                iGamePorxy.languageDic[intId]["direction"] = xmlElement_0.GetElementsByTagName("direction")[0].InnerText;
                iGamePorxy.languageDic[intId]["fire"] = xmlElement_0.GetElementsByTagName("fire")[0].InnerText;
                iGamePorxy.languageDic[intId]["firewithforce"] = xmlElement_0.GetElementsByTagName("firewithforce")[0].InnerText;
                iGamePorxy.languageDic[intId]["bomb"] = xmlElement_0.GetElementsByTagName("bomb")[0].InnerText;
                iGamePorxy.languageDic[intId]["longpress"] = xmlElement_0.GetElementsByTagName("longpress")[0].InnerText;
                iGamePorxy.languageDic[intId]["or"] = xmlElement_0.GetElementsByTagName("or")[0].InnerText;
                // Keys copy the tag names exactly and case-sensitively, "pahsed" included; lookups
                // must use the same spelling.
                iGamePorxy.languageDic[intId]["pahsed"] = xmlElement_0.GetElementsByTagName("pahsed")[0].InnerText;
                iGamePorxy.languageDic[intId]["okiremember"] = xmlElement_0.GetElementsByTagName("okiremember")[0].InnerText;
                iGamePorxy.languageDic[intId]["mission"] = xmlElement_0.GetElementsByTagName("mission")[0].InnerText;
                iGamePorxy.languageDic[intId]["resume"] = xmlElement_0.GetElementsByTagName("resume")[0].InnerText;
                iGamePorxy.languageDic[intId]["quit"] = xmlElement_0.GetElementsByTagName("quit")[0].InnerText;
                iGamePorxy.languageDic[intId]["map1"] = xmlElement_0.GetElementsByTagName("map1")[0].InnerText;
                iGamePorxy.languageDic[intId]["map2"] = xmlElement_0.GetElementsByTagName("map2")[0].InnerText;
                iGamePorxy.languageDic[intId]["map3"] = xmlElement_0.GetElementsByTagName("map3")[0].InnerText;
                iGamePorxy.languageDic[intId]["map4"] = xmlElement_0.GetElementsByTagName("map4")[0].InnerText;
                iGamePorxy.languageDic[intId]["map5"] = xmlElement_0.GetElementsByTagName("map5")[0].InnerText;
                iGamePorxy.languageDic[intId]["enter"] = xmlElement_0.GetElementsByTagName("enter")[0].InnerText;
                iGamePorxy.languageDic[intId]["gameover"] = xmlElement_0.GetElementsByTagName("gameover")[0].InnerText;
                iGamePorxy.languageDic[intId]["need"] = xmlElement_0.GetElementsByTagName("need")[0].InnerText;
                iGamePorxy.languageDic[intId]["ok"] = xmlElement_0.GetElementsByTagName("ok")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH"] = xmlElement_0.GetElementsByTagName("XH")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH1"] = xmlElement_0.GetElementsByTagName("XH1")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH2"] = xmlElement_0.GetElementsByTagName("XH2")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH3"] = xmlElement_0.GetElementsByTagName("XH3")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH4"] = xmlElement_0.GetElementsByTagName("XH4")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH5"] = xmlElement_0.GetElementsByTagName("XH5")[0].InnerText;
                iGamePorxy.languageDic[intId]["XH6"] = xmlElement_0.GetElementsByTagName("XH6")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY"] = xmlElement_0.GetElementsByTagName("JSY")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY1"] = xmlElement_0.GetElementsByTagName("JSY1")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY2"] = xmlElement_0.GetElementsByTagName("JSY2")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY3"] = xmlElement_0.GetElementsByTagName("JSY3")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY4"] = xmlElement_0.GetElementsByTagName("JSY4")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY5"] = xmlElement_0.GetElementsByTagName("JSY5")[0].InnerText;
                iGamePorxy.languageDic[intId]["JSY6"] = xmlElement_0.GetElementsByTagName("JSY6")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM1"] = xmlElement_0.GetElementsByTagName("ITM1")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM2"] = xmlElement_0.GetElementsByTagName("ITM2")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM3"] = xmlElement_0.GetElementsByTagName("ITM3")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM4"] = xmlElement_0.GetElementsByTagName("ITM4")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM5"] = xmlElement_0.GetElementsByTagName("ITM5")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM6"] = xmlElement_0.GetElementsByTagName("ITM6")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM7"] = xmlElement_0.GetElementsByTagName("ITM7")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM8"] = xmlElement_0.GetElementsByTagName("ITM8")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM9"] = xmlElement_0.GetElementsByTagName("ITM9")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM10"] = xmlElement_0.GetElementsByTagName("ITM10")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM11"] = xmlElement_0.GetElementsByTagName("ITM11")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM12"] = xmlElement_0.GetElementsByTagName("ITM12")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM13"] = xmlElement_0.GetElementsByTagName("ITM13")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM14"] = xmlElement_0.GetElementsByTagName("ITM14")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM15"] = xmlElement_0.GetElementsByTagName("ITM15")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM16"] = xmlElement_0.GetElementsByTagName("ITM16")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM17"] = xmlElement_0.GetElementsByTagName("ITM17")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM18"] = xmlElement_0.GetElementsByTagName("ITM18")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM19"] = xmlElement_0.GetElementsByTagName("ITM19")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM20"] = xmlElement_0.GetElementsByTagName("ITM20")[0].InnerText;
                iGamePorxy.languageDic[intId]["ITM21"] = xmlElement_0.GetElementsByTagName("ITM21")[0].InnerText;
                iGamePorxy.languageDic[intId]["CSA"] = xmlElement_0.GetElementsByTagName("CSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["NSA"] = xmlElement_0.GetElementsByTagName("NSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["COMP"] = xmlElement_0.GetElementsByTagName("COMP")[0].InnerText;
                iGamePorxy.languageDic[intId]["INSA"] = xmlElement_0.GetElementsByTagName("INSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["REC"] = xmlElement_0.GetElementsByTagName("REC")[0].InnerText;
                iGamePorxy.languageDic[intId]["DELSA"] = xmlElement_0.GetElementsByTagName("DELSA")[0].InnerText;
                iGamePorxy.languageDic[intId]["INBJZ"] = xmlElement_0.GetElementsByTagName("INBJZ")[0].InnerText;
                iGamePorxy.languageDic[intId]["CF"] = xmlElement_0.GetElementsByTagName("CF")[0].InnerText;
                iGamePorxy.languageDic[intId]["LK"] = xmlElement_0.GetElementsByTagName("LK")[0].InnerText;
                iGamePorxy.languageDic[intId]["LUNEED"] = xmlElement_0.GetElementsByTagName("LUNEED")[0].InnerText;
                iGamePorxy.languageDic[intId]["DELMSG"] = xmlElement_0.GetElementsByTagName("DELMSG")[0].InnerText;
                iGamePorxy.languageDic[intId]["Y"] = xmlElement_0.GetElementsByTagName("Y")[0].InnerText;
                iGamePorxy.languageDic[intId]["N"] = xmlElement_0.GetElementsByTagName("N")[0].InnerText;

            }
            // Runs once, after all languages are loaded, so the start screen can read any
            // language's text.
            CreatUI.getInstance().creatPanel("ui/start", "UI Root/Camera");
		}
	}
}
