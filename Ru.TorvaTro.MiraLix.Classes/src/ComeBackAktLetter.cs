/*
 * Records one come-back entry for an act barcode: reason type, comment, creation date, operator
 * name and whether it has been processed.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ComeBackAktLetter
    {
        public int Id { set; get; }
        public int AktBarcode { set; get; }
        public ComeBackLetterReasonType ComeBackReasonType { set; get; }
        public string Comment { set; get; }
        public System.DateTime CreateDate { set; get; }
        public string OperatorName { set; get; }
        public bool IsProcessed { set; get; }
    }
}
