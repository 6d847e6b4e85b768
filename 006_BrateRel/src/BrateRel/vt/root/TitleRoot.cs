/*
 * ContextView on the title root. Awake builds TitleContext and keeps a typed reference, so
 * OnDestroy can unbind its bindings and unload unused assets before the base teardown.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;

namespace BrateRel.vt.root
{
/// <summary>
/// Title root.
/// ComponetからContextに変更するタイトルのRoot
/// このクラスのオブジェクトはRootにアタッチされている。
/// </summary>
public class TitleRoot : ContextView
{
	TitleContext titleContext;
	

	void Awake()
	{
        //contextスクリプト呼び出し
        context = titleContext = new TitleContext(this);
	}

	protected override void OnDestroy(){
		
		if(titleContext != null)
		{
			titleContext.contextUnbind();
			AssetBundleManager.SetUnloadUnusedAssets();
		}
		base.OnDestroy();
	}
}
}
