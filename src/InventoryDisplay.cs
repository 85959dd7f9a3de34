/*
 * Drives a list panel shared by the player's bag and the shops. Each of the four setup methods
 * sets the title, the button text and the OperateAction delegate, and fills tabs from LabelList.
 * They then build rows from copies of ItemDisplayPrefabs inside InventoryDisplayContent. Every
 * row's click goes through SelectDisplayItem, which keeps at most one row highlighted. The operate
 * buttons hand the selected row's ThisInventory and a count to the delegate stored by the last
 * setup. UpdateDisplay then refreshes that row or drops it. The tabbed setup records the shown
 * category so UpdateDisplayAll can rebuild it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 创立供背包和商店使用的UI
/// </summary>
public class InventoryDisplay : MonoBehaviour
{

    /// <summary>
    /// 背包的显示名称
    /// </summary>
    public Text InventoryDisplayName;

    /// <summary>
    /// 列表内容的垂直布局
    /// </summary>
    public VerticalLayoutDisplay InventoryDisplayContent;

    /// <summary>
    /// 分类列表标签
    /// </summary>
    public List<InventoryLabel> LabelList;

    /// <summary>
    /// 物品实例化预制件
    /// </summary>
    public ItemDislplay ItemDisplayPrefabs;

    /// <summary>
    /// 当前选择的背包物品
    /// </summary>
    private ItemDislplay CurrentSelectItem;

    /// <summary>
    /// 背包物品操作
    /// </summary>
    private OperateInventoryAction OperateAction;

    /// <summary>
    /// 背包操作一次
    /// </summary>
    public Text SelectSingleOptionName;

    /// <summary>
    /// 背包操作多下
    /// </summary>
    public Text SelectMutiplyOptionName;

    /// <summary>
    /// 背包操作多次时使用的数量
    /// </summary>
    public int SelectMutiplyTimes;

    /// <summary>
    /// Set only by ShowInventoryDisplay. UpdateDisplayAll rebuilds whatever category was stored
    /// here last.
    /// </summary>
    private InventoryLabelType CurrentShowInventoryType;



    /// <summary>
    /// 根据分类设置背包显示
    /// </summary>
    /// <param name="Title">背包显示标题</param>
    /// <param name="Types">背包分类显示列表</param>
    /// <param name="operateInventoryAction">背包点击选项动作</param>
    /// <param name="OptionName">选项的名称</param>
    public void SetInventoryDisplay(string Title, List<InventoryLabelType> Types, OperateInventoryAction operateInventoryAction, string OptionName)
    {
        //清空当前选中的物品
        CurrentSelectItem = null;

        //设置背包名称和操作
        InventoryDisplayName.text = Title;
        // Replaces any previous delegate. Both operate buttons call whatever was stored by the
        // most recent setup.
        OperateAction = operateInventoryAction;

        //设置按钮
        SelectSingleOptionName.text = OptionName;

        //清空显示数据
        foreach (InventoryLabel label in LabelList)
        {
            // Every label is hidden first, so tabs past the length of Types stay hidden. Types
            // must not have more entries than LabelList, because tabs are indexed by position.
            label.gameObject.SetActive(false);
        }

        int id = 0;

        //设置显示数据
        foreach (InventoryLabelType type in Types)
        {
            LabelList[id].gameObject.SetActive(true);

            // A per-iteration copy of id. The lambdas run later, after id has reached Types.Count,
            // so capturing id directly would make every tab activate the wrong label.
            int index = id;

            if (id == 0)
            {
                // The first category is shown at once, and its tab is drawn active.
                // ShowInventoryDisplay clears the content itself, so this overload calls no
                // ClearItem.
                ShowInventoryDisplay(type);
                // On a click, it rebuilds the list, resets all tabs, then lights this one. The
                // order matters: NactiveAllLabel after LabelActive would leave no tab lit.
                LabelList[id].SetInventoryLabel(type.ToString(), () =>
                {
                    ShowInventoryDisplay(type);
                    NactiveAllLabel();
                    LabelList[index].LabelActive();
                },true);
            }
            else
            {
                LabelList[id].SetInventoryLabel(type.ToString(), () =>
                {
                    ShowInventoryDisplay(type);
                    NactiveAllLabel();
                    LabelList[index].LabelActive();
                }, false);
            }

            id++;
        }
    }

    /// <summary>
    /// 设置商店物品显示
    /// </summary>
    public void SetInventoryDisplay(string Title, List< Good> Goods, OperateInventoryAction operateInventoryAction, string OptionName)
    {
        //清空当前选中的物品
        CurrentSelectItem = null;

        //设置背包名称和操作
        InventoryDisplayName.text = Title;
        OperateAction = operateInventoryAction;

        //设置按钮
        SelectSingleOptionName.text = OptionName;

        //清空显示数据
        foreach (InventoryLabel label in LabelList)
        {
            label.gameObject.SetActive(false);
        }

        // id stays 0 here. Only the first label is used, showing Title. Its null action makes
        // clicks do nothing, because InventoryLabel checks for null.
        int id = 0;

        //设置列表标题
        InventoryDisplayContent.ClearItem();

        LabelList[id].gameObject.SetActive(true);

        LabelList[id].SetInventoryLabel(Title, null, true);



        //设置显示内容

        foreach (Good i in Goods)
        {
            // Each row captures its own itemDisplay, so selection passes the clicked row rather than the
            // last one built.
            ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
            // Shop rows take their displayed figure from each Good's Price.
            itemDisplay.SetItem(i, () =>
            {
                SelectDisplayItem(itemDisplay);
            },i.Price);

            InventoryDisplayContent.AddItem(itemDisplay.transform);
        }
    }

    /// <summary>
    /// 设置当前在售物品显示
    /// </summary>
    public void SetInventoryDisplay(string Title,List<Inventory> Inventorys, OperateInventoryAction operateInventoryAction, string OptionName)
    {
        //清空当前选中的物品
        CurrentSelectItem = null;

        //设置背包名称和操作
        InventoryDisplayName.text = Title;
        OperateAction = operateInventoryAction;

        //设置按钮
        SelectSingleOptionName.text = OptionName;

        //清空显示数据
        foreach (InventoryLabel label in LabelList)
        {
            label.gameObject.SetActive(false);
        }

        int id = 0;

        //设置列表标题
        InventoryDisplayContent.ClearItem();

        LabelList[id].gameObject.SetActive(true);

        LabelList[id].SetInventoryLabel(Title, null, true);



        //设置显示内容

        foreach (Inventory i in Inventorys)
        {
            ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
            // The third argument is InventoryManager's CurrentSellGoodType, not a price. It is
            // read once per row at build time.
            itemDisplay.SetItem(i, () =>
            {
                SelectDisplayItem(itemDisplay);
            },InventoryManager.Instance.CurrentSellGoodType);

            InventoryDisplayContent.AddItem(itemDisplay.transform);
        }
    }

    /// <summary>
    /// 设置背包显示内容、标题和菜单
    /// </summary>
    /// <param name="Title">标题</param>
    /// <param name="Inventorys">需要显示的背包内容</param>
    /// <param name="operateInventoryAction">可用的操作动作</param>
    public void SetMyInventoryDisplay(string Title, List<Inventory>Inventorys, OperateInventoryAction operateInventoryAction, string OptionName)
    {
        //清空当前选中的物品
        CurrentSelectItem = null;

        //设置背包名称和操作
        InventoryDisplayName.text = Title;
        OperateAction = operateInventoryAction;

        //设置按钮
        SelectSingleOptionName.text = OptionName;

        //清空显示数据
        foreach (InventoryLabel label in LabelList)
        {
            label.gameObject.SetActive(false);
        }

        int id = 0;

        //设置列表标题
        InventoryDisplayContent.ClearItem();

        LabelList[id].gameObject.SetActive(true);

        LabelList[id].SetInventoryLabel(Title, null, true);



        //设置显示内容

        foreach (Inventory i in Inventorys)
        {
            ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
            // Without a third argument, these rows are plain stacks from the player's bag.
            itemDisplay.SetItem(i, () =>
            {
                SelectDisplayItem(itemDisplay);
            });

            InventoryDisplayContent.AddItem(itemDisplay.transform);
        }

    }


    /// <summary>
    /// 显示背包内容
    /// </summary>
    private void ShowInventoryDisplay(InventoryLabelType Type)
    {
        // Recorded first, so that UpdateDisplayAll can later rebuild this same category.
        CurrentShowInventoryType = Type;
        InventoryDisplayContent.ClearItem();
        switch (Type)
        {
            case InventoryLabelType.物品:

                foreach (Inventory i in InventoryManager.Instance.MyInventoryList)
                {
                    // Stacks with amount 0 are skipped. GetGood must resolve every name in
                    // MyInventoryList, since its result is dereferenced.
                    if (i.Amout > 0 && InventoryManager.Instance.GetGood(i.GoodName).goodType.Equals(GoodType.物品))
                    {
                        ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
                        itemDisplay.SetItem(i, () =>
                        {
                            SelectDisplayItem(itemDisplay);
                        });

                        InventoryDisplayContent.AddItem(itemDisplay.transform);
                    }
                }

                break;
            case InventoryLabelType.肉:

                foreach (Inventory i in InventoryManager.Instance.MyInventoryList)
                {
                    if (i.Amout > 0 )
                    {
                        Good good = InventoryManager.Instance.GetGood(i.GoodName);
                        if(good.goodType.Equals(GoodType.农产品))
                        {
                            // This cast assumes every good with kind 农产品 is a FarmProduce. Any
                            // other type would throw InvalidCastException here.
                            FarmProduce farm = (FarmProduce)good;
                            if (farm.produceType.Equals(FarmProduceType.肉类))
                            {
                                ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
                                itemDisplay.SetItem(i, () =>
                                {
                                    SelectDisplayItem(itemDisplay);
                                });

                                InventoryDisplayContent.AddItem(itemDisplay.transform);
                            }
                        }
                    }
                }

                break;
            case InventoryLabelType.蔬菜:

                foreach (Inventory i in InventoryManager.Instance.MyInventoryList)
                {
                    if (i.Amout > 0)
                    {
                        Good good = InventoryManager.Instance.GetGood(i.GoodName);
                        if (good.goodType.Equals(GoodType.农产品))
                        {
                            FarmProduce farm = (FarmProduce)good;
                            if (farm.produceType.Equals(FarmProduceType.蔬菜))
                            {
                                ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
                                itemDisplay.SetItem(i, () =>
                                {
                                    SelectDisplayItem(itemDisplay);
                                });

                                InventoryDisplayContent.AddItem(itemDisplay.transform);
                            }
                        }
                    }
                }

                break;
            case InventoryLabelType.肉铺:

                // Shop tabs list every name in MeatStore without checking stock. Each row is
                // priced from its Good.
                foreach (string i in InventoryManager.Instance.MeatStore)
                {
                    Good good = InventoryManager.Instance.GetGood(i);
                    ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
                    itemDisplay.SetItem(good, () =>
                    {
                        SelectDisplayItem(itemDisplay);
                    }, good.Price);

                    InventoryDisplayContent.AddItem(itemDisplay.transform);
                }

                break;
            case InventoryLabelType.菜摊:

                foreach (string i in InventoryManager.Instance.VegetableStore)
                {
                    Good good = InventoryManager.Instance.GetGood(i);
                    ItemDislplay itemDisplay = Instantiate(this.ItemDisplayPrefabs);
                    itemDisplay.SetItem(good, () =>
                    {
                        SelectDisplayItem(itemDisplay);
                    }, good.Price);

                    InventoryDisplayContent.AddItem(itemDisplay.transform);
                }

                break;
            // Any other category leaves the list empty, because it was already cleared above.
            default:
                break;
        }
    }

    /// <summary>
    /// 选择目前物品
    /// </summary>
    private void SelectDisplayItem(ItemDislplay itemDislplay)
    {
        // The previous row is deselected before the new one is marked, so only one row shows as
        // selected.
        if (CurrentSelectItem != null)
        {
            CurrentSelectItem.SelectCancel();
        }
        CurrentSelectItem = itemDislplay;
        CurrentSelectItem.SelectThis();
    }



    /// <summary>
    /// 所有标签均不选中状态
    /// </summary>
    public void NactiveAllLabel()
    {
        foreach (InventoryLabel label in LabelList)
        {
            label.LabelNactive();
        }
    }

    /// <summary>
    /// 执行背包内物品操作
    /// </summary>
    public void DoInventoryOperationSingleTime()
    {
        // The confirm sound plays even when nothing is selected.
        SoundManager.Instance.PlayComfirmSound();
        if (CurrentSelectItem != null)
        {
            // A single operation always passes an amount of 1.
            OperateAction(CurrentSelectItem.ThisInventory, 1);
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("先选择物品！");
        }
        // Runs after the delegate so the changed amount shows, or the emptied row disappears.
        UpdateDisplay();
    }

    /// <summary>
    /// 执行背包内物品操作
    /// </summary>
    public void DoInventoryOperatioMutiplyTimes()
    {
        if (CurrentSelectItem != null)
        {
            // Passes SelectMutiplyTimes as set on the component as the amount.
            OperateAction(CurrentSelectItem.ThisInventory, SelectMutiplyTimes);
        }
        else
        {
            UIPanelManager.Instantce.ShowGlobalMessage("先选择物品！");
        }
    }

    /// <summary>
    /// Touches only the selected row. Inventory and Sell rows whose stack has reached 0 are
    /// removed, and the selection is cleared. For example, selling the last unit removes the row.
    /// Other display types are left untouched.
    /// </summary>
    public void UpdateDisplay()
    {
        if (CurrentSelectItem != null)
        {
            switch (CurrentSelectItem.displayType)
            {
                case ItemDisplayType.Inventory:
                    if (CurrentSelectItem.ThisInventory.Amout > 0)
                    {
                        CurrentSelectItem.UpdateDisplay();
                    }
                    else
                    {
                        InventoryDisplayContent.RemoveItem(CurrentSelectItem.transform);
                        CurrentSelectItem = null;
                    }
                    break;
                case ItemDisplayType.Sell:
                    if (CurrentSelectItem.ThisInventory.Amout > 0)
                    {
                        CurrentSelectItem.UpdateDisplay();
                    }
                    else
                    {
                        InventoryDisplayContent.RemoveItem(CurrentSelectItem.transform);
                        CurrentSelectItem = null;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 更新背包显示
    /// </summary>
    public void UpdateDisplayAll()
    {
        // Rebuilds the whole list from the stored category, which also clears the current row
        // objects.
        ShowInventoryDisplay(this.CurrentShowInventoryType);
    }


    /// <summary>
    /// 摧毁自身
    /// </summary>
    public void CloseAndDestroyInventory()
    {
        // Starts a 0.2 second fade on the required UIAnimation component, then destroys the panel
        // after the same delay. DestroyThis is invoked by name, so renaming it breaks the close.
        StartCoroutine(GetComponent<UIAnimation>().FadeOut(0.2f));
        Invoke("DestroyThis", 0.2f);

    }

    public void DestroyThis()
    {
        Destroy(this.gameObject);
    }

}
