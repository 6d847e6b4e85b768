/*
 * StrangeIoC context for the title scene. It binds TitleView to TitleMediator and runs
 * TitleStartCommand once on START. contextUnbind removes both bindings and is called when
 * TitleRoot is destroyed.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
public class TitleContext : MVCSContext
{
    public TitleContext(MonoBehaviour view) : base(view)
    {
    }

    public TitleContext(MonoBehaviour view, ContextStartupFlags flags)
        : base(view, flags)
    {
    }

    //実行時に呼び出し
    protected override void mapBindings()
    {
        //ビュー同士のマッチング       
        mediationBinder.Bind<TitleView>().To<TitleMediator>();
        //アプリの起動時の動作、1度のみ
        this.commandBinder.Bind(ContextEvent.START).To<TitleStartCommand>().Once();
    }

    public void contextUnbind() {
		mediationBinder.Unbind<TitleView>(mediationBinder.GetBinding<TitleView>());
		commandBinder.Unbind(ContextEvent.START);
	}

}
}
