namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>
    /// Уровень; (int)Stop передается как ownerId при откреплении файлов роуминга
    /// </summary>
    internal enum WarnLevel
    {
        Stop = 4
    }
}
