/// <summary>
/// 每日任务: the daily tasks' progress.
/// </summary>
public class DayTaskWWW
{
    static DayTaskWWW self = new DayTaskWWW();
    public static DayTaskWWW Self { get { return self; } }

    public void NewGame() { }
    public void Begin() { }
    public void updateTask(int type, int task, int num) { }
    public void UpDateGold(byte seat, int num) { }
    public void T12() { }
    public void T21() { }
    public void T22() { }
    public void T23() { }
    public void T25() { }
    public void T26() { }
    public void T27() { }
    public void T31(byte seat, int num) { }
    public void T32() { }
    public void T33() { }
    public void T34() { }
    public void T35() { }
    public void T36() { }
    public void T37() { }
}
