/*
 * Enumerates the global event keys the game dispatches. Values are implicit, starting at 0 with
 * START_COMMAND, so inserting a member renumbers every member after it.
 */
namespace Assets.scripts.@global
{
    public enum GlobalEvent
    {
      

        #region system
         START_COMMAND,
        GOTO_START_UI,
        REGAME_COMMAND,
		CJ_COMPLETE,
		PHB_COMPLETE,
		CREAT_MAP,
		CREAT_ENEMY,
		CREAT_MY,
		LEVEL_UP,
		XULI_OK,
		XULI_FIRE,
		XULI_FIRE_OVER,
		BOMB_HURT,
		ZHENGDONG,
		CHANGE_MSG,
		CHANGE_EXP,
		HOT_START,
		HOT_END,
		BOSS_DEATH,
		BOSS_DEATH_OVER,
		NEXT_MISSION,
		ALLOW_TOUCH_MOVE,
		AUTO_MOVE,
		AUTO_MOVE_OVER,
		GOTO_IN_LZ,
		GOTO_IN_LZ_OK,
		SHOW_ITEM,
		REFRESH_BAG,
		RUN,
		DELETE_ALL,
		ADD_PLANE,
		SHOW_PIC1,
		BACK_PIC1,
		CHANGE_HP,
		PLANE_GO,
		OPEN_BJZ,
		REINIT_PLANE_DATA,
		GAME_OVER
        #endregion

	}
 
}
