/// <summary>
/// 每日任务: the daily tasks' progress by task type and task; Tab counts one for task b of type a.
/// </summary>
public class DayTaskWWW
{
    static DayTaskWWW self = new DayTaskWWW();
    public static DayTaskWWW Self { get { return self; } }

    public int[,] Progress = new int[4, 10];
    /// <summary>
    /// 本局金牌: the gold cards each seat has set aside this round
    /// </summary>
    public int[] GoldNum = new int[4];

    public void NewGame()
    {
        GoldNum = new int[4];
    }

    /// <summary>
    /// 开局: one more round played
    /// </summary>
    public void Begin()
    {
        updateTask(1, 0, 1);
    }

    public void updateTask(int type, int task, int num)
    {
        Progress[type, task] += num;
    }

    public void UpDateGold(byte seat, int num)
    {
        GoldNum[seat] = num;
    }

    /// <summary>
    /// 上金: the local player's gold cards, the most in a round
    /// </summary>
    public void T31(byte seat, int num)
    {
        if (seat == 0 && num + 1 > Progress[3, 1])
            Progress[3, 1] = num + 1;
    }

    public void T12() { updateTask(1, 2, 1); }
    public void T21() { updateTask(2, 1, 1); }
    public void T22() { updateTask(2, 2, 1); }
    public void T23() { updateTask(2, 3, 1); }
    public void T25() { updateTask(2, 5, 1); }
    public void T26() { updateTask(2, 6, 1); }
    public void T27() { updateTask(2, 7, 1); }
    public void T32() { updateTask(3, 2, 1); }
    public void T33() { updateTask(3, 3, 1); }
    public void T34() { updateTask(3, 4, 1); }
    public void T35() { updateTask(3, 5, 1); }
    public void T36() { updateTask(3, 6, 1); }
    public void T37() { updateTask(3, 7, 1); }
}
