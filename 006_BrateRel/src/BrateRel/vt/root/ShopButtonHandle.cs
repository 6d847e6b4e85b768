/*
 * Drives one shop item button. Awake caches its price, name and icon widgets along with the
 * scene's ShopView, and InitViewParameter fills those widgets and stores the product ids. A click
 * hands those ids and the serialized goods type to ShopView.OnClickItemBuyButton.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine.UI;

namespace BrateRel.vt.root{
	public class ShopButtonHandle : MonoBehaviour {
		[SerializeField]
		private GoodsType goodsType;

		private Text      price;
		private Text      itemName;
		private Image 	  itemIcon;

		private Transform shopViewObj;
		private ShopView  shopView;

		private string    unibillId = string.Empty;
		private string    productId = string.Empty;

		void Awake() {
			if(shopViewObj == null)
			{
				// GameObject.Find only returns active objects; if no active object named ShopView
				// exists, .transform throws here.
				shopViewObj = GameObject.Find("ShopView").transform;
				shopView = shopViewObj.GetComponent<ShopView>();
			}

			if(price == null)
			{
				price = transform.FindChild("Background/PricePlane/Text").GetComponent<Text>();
			}
			if(itemName == null)
			{
				itemName = transform.FindChild("Background/ItemName").GetComponent<Text>();
			}
			if(itemIcon == null)
			{
				itemIcon = transform.FindChild("Background/Icon").GetComponent<Image>();
			}
		}

		public void InitViewParameter(string _productId,string _price,string _itemName,string _itemIcon,string _unibillId = null)
		{
			productId = _productId;
			price.text = _price;

			// Star and Vitality share the Shop_00000014 name suffix, while Medal uses
			// Shop_00000015. Any other type leaves the name text unchanged.
			switch((GoodsType)goodsType)
			{
			case GoodsType.Star:
			case GoodsType.Vitality:
				itemName.text = _itemName + LabelUtils.GetLabel("Shop_00000014");
				break;
				
			case GoodsType.Medal:
				itemName.text = _itemName + LabelUtils.GetLabel("Shop_00000015");
				break;
			}
			// If no sprite exists at Sprite/Shop/ plus the icon name, the cast yields null and the
			// icon image is cleared.
			itemIcon.sprite =  Resources.Load("Sprite/Shop/" + _itemIcon,typeof(Sprite)) as Sprite;

			if(unibillId != null)
			{
				unibillId = _unibillId;
			}
		}

		public void OnClickBuyButton ()
		{
			if(shopView == null)
			{
				return;
			}
			shopView.OnClickItemBuyButton(productId,unibillId,goodsType);
		}
	}
}
