/*
 * Pairs one black list value with its BlackListRecordType.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class BlackListRecordInfo
    {
        public BlackListRecordType BlackListRecordType { get; set; }
        public string Value { get; set; }
    }
}
