/*
 * Declares the shared game-state model injected into commands. It covers the player plane and
 * panel, key bindings, sound flags, language strings, save slots, and counters for weapons and
 * wingmen. Commands read and write these properties directly; LevelUpCommand fills wingArr up to
 * ddNum and StartCommand fills languageDic.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;

namespace Assets.scripts.model
{
	public interface IGamePorxy
    {

		void init ();

		GameObject myPanel {
			get ;
			set ;
		}
        /// <summary>
        /// The player plane; LevelUpCommand places wingmen under its parent, positions them
        /// relative to it, and skips spawning while it is null.
        /// </summary>
        GameObject my
		{
			get ;
			set ;
		}
        /// <summary>
        /// Zero-based; the prefix paths "my/my" and "my/myl" add 1 to it.
        /// </summary>
        int myPlaneId
		{
			get ;
			set ;
		}
        int myNum
		{
			get ;
			set ;
		}
        int bombNum
		{
			get ;
			set ;
		}
        int bombType
		{
			get ;
			set ;
		}
        bool isBomb
		{
			get ;
			set ;
		}
        bool isAddPlane
		{
			get ;
			set ;
		}

        int lv
        {
            get;
            set;
        }
        int type
		{
			get ;
			set ;
		}
        KeyCode key_up
		{
			get ;
			set ;
		}
        KeyCode key_down
		{
			get ;
			set ;
		}
        KeyCode key_left
		{
			get ;
			set ;
		}
        KeyCode key_right
		{
			get ;
			set ;
		}
        KeyCode key_fire
		{
			get ;
			set ;
		}
        KeyCode key_bomb
		{
			get ;
			set ;
		}

		bool isSound
		{
			get ;
			set ;
		}
		bool isMusic
		{
			get ;
			set ;
		}

		bool isUp
		{
			get ;
			set ;
		}
		bool isDown
		{
			get ;
			set ;
		}
		bool isLeft
		{
			get ;
			set ;
		}
		bool isRight
		{
			get ;
			set ;
		}

		int maxFraction
		{
			get;
			set;
		}

		int languageId
		{
			get ;
			set ;
		}

		/// <summary>
		/// Maps a language id to its key-to-text table, e.g. languageDic[2]["start"], as filled by
		/// StartCommand.
		/// </summary>
		Dictionary<int, Dictionary<string, string>> languageDic
		{
			get ;
			set ;
		}

		Dictionary<string, string> getLanguage ();

		void itemData();

        /// <summary>
        /// Indexed by saveId; CreatMapCommand reads saveVOs[saveId].mapId, so saveId must be a
        /// valid index.
        /// </summary>
        SaveVO[] saveVOs
        {
            get;
            set;
        }

        void deleteSave(int i);
        void save(int i);

        int saveId
        {
            get;
            set;
        }

        float exp
        {
            get;
            set;
        }

        bool isHot
        {
            get;
            set;
        }

		int[] piceArr
		{
			get ;
			set ;
		} 

		bool isCreat1
		{
			get ;
			set ;
		}
		bool isCreat2
		{
			get ;
			set ;
		}
		bool isCreat3
		{
			get ;
			set ;
		}

        int hp
        {
            get;
            set;
        }

        int zpCDTimeCont
		{
			get ;
			set ;
		}
        int addHurt
		{
			get ;
			set ;
		}

        float hotSubTime
        {
            get;
            set;
        }

		void showBuff ();
		void hideBuff ();

        bool isHashd
        {
            get;
            set;
        }

        float hdTime
		{
			get ;
			set ;
		}

        bool isHasBomb
        {
            get;
            set;
			
        }

		/// <summary>
		/// One wingman per slot, matching WingmanView.pos. A null entry marks a free slot, and the
		/// array needs at least ddNum entries.
		/// </summary>
		GameObject[] wingArr
		{
		    get;
		    set;
		}

        int ddNum
        {
            get;
            set;
        }

		bool isGZDD
		{
			get;
			set ;
		} 

		bool isHasJG
		{
			get ;
			set ;
		} 

		int addJGHurt
		{
			get;
			set ;
		}

		int jgCDTimeCont
		{
			get;
			set ;
		}

        int fpNum
        {
            get;
            set;
        }

		int addFPHurt
		{
			get;
			set ;
		}

		bool isHasSX
		{
			get ;
			set ;
		} 

		int addSXHurt
		{
			get ;
			set ;
		} 

		int sxCDTimeCont
		{
			get ;
			set ;
		}
    }
}
