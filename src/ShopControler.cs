/*
 * ShowGoodsDetail passes a commodity to the handlers subscribed to delegateOnShowGoods and does
 * nothing when none are subscribed.
 */
using System;
using UnityEngine;

public class ShopControler
{
	public static event Action<com.lantevan.shop.Commodity> delegateOnShowGoods=null;
	public static void ShowGoodsDetail(com.lantevan.shop.Commodity goodsData)
	{
		if(delegateOnShowGoods!=null)
		{
			delegateOnShowGoods(goodsData);
		}
	}
}
