/// <summary>
/// Declares the inventory and student callback delegates and a panel-closing interface.
/// </summary>
public delegate void OperateInventoryAction(Inventory inventory, int i);

public delegate void SelectGoodPanelDelegate(Inventory inventory);

public delegate void StudentMethodFeedBack(StudentInfo student);

public interface IUIPanelOperater
{
    void CloseAndDestroy();
}
