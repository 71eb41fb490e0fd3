namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Подписант заявки со стороны контрагента, если это не руководитель из карточки
    /// (UseCustom), и документ, на основании которого он действует.
    /// </summary>
    public class OrderContragentCustomBoss
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string City { get; set; }
        public string PowerDocName { get; set; }
        public SkuFile PowerDocFile { get; set; }
        public bool UseCustom { get; set; }
        public bool BossChecked { get; set; }
    }
}
