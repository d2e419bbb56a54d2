/*
 * Wires the game together for StrangeIoC. The two data models become shared single instances, and
 * global events are mapped to the commands that run when they are dispatched. Every view class is
 * paired with the mediator attached when such a view appears.
 */
using Assets.scripts.command;
using Assets.scripts.@global;
using Assets.scripts.mediators;
using Assets.scripts.model;
using Assets.scripts.views;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace Assets.scripts
{
    /// <summary>
    /// 绑定数据、命令和界面
    /// </summary>
    public class MainContext : MVCSContext
    {
        public MainContext(MonoBehaviour view) : base(view)
        {
        }

        protected override void mapBindings()
        {
            // ToSingleton makes every injection of IGamePorxy share one GamePorxy. The save slots,
            // plane values and language that one mediator or command sets are therefore what all
            // the others read, and MapPorxy gets the same instance injected.
            injectionBinder.Bind<IGamePorxy>().To<GamePorxy>().ToSingleton();
            injectionBinder.Bind<IMapPorxy>().To<MapPorxy>().ToSingleton();

            // Once removes this binding after StartCommand has handled the first START.
            commandBinder.Bind(ContextEvent.START).To<StartCommand>().Once();
            commandBinder.Bind(GlobalEvent.REGAME_COMMAND).To<ReGameCommand>();
            commandBinder.Bind(GlobalEvent.CREAT_MAP).To<CreatMapCommand>();
            commandBinder.Bind(GlobalEvent.CREAT_MY).To<CreatMyCommand>();
            commandBinder.Bind(GlobalEvent.LEVEL_UP).To<LevelUpCommand>();

            mediationBinder.Bind<StartUIView>().To<StartUIMediator>();
            mediationBinder.Bind<OpitonsUIView>().To<OpitonsUIMediator>();
            mediationBinder.Bind<LanguageUIView>().To<LanguageUIMediator>();
            mediationBinder.Bind<SaveUIView>().To<SaveUIMediator>();
            mediationBinder.Bind<ExitUIView>().To<ExitUIMediator>();
            mediationBinder.Bind<GameView>().To<GameMediator>();
            mediationBinder.Bind<BJZUIView>().To<BJZUIMediator>();
            mediationBinder.Bind<MapView>().To<MapMediator>();
            mediationBinder.Bind<ShuiView>().To<ShuiMediator>();
            mediationBinder.Bind<ObjectView>().To<ObjectMediator>();
            mediationBinder.Bind<MyView>().To<MyMediator>();
            mediationBinder.Bind<WingmanView>().To<WingmanMediator>();
            mediationBinder.Bind<BulletView>().To<BulletMediator>();
            mediationBinder.Bind<ItemView>().To<ItemMediator>();
            mediationBinder.Bind<CannonView>().To<CannonMediator>();
            // Each EnemyView gets both a CannonMediator and an EnemyMediator, so one enemy object
            // fires through the first and takes damage and dies through the second.
            mediationBinder.Bind<EnemyView>().To<CannonMediator>().To<EnemyMediator>();
            mediationBinder.Bind<BombView>().To<BombMediator>();
            mediationBinder.Bind<BlastView>().To<BlastMediator>();
        }
    }
}
