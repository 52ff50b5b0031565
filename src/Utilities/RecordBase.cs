/*
 * Abstract base that holds a signed record for subclasses to check through Verify.
 */
namespace Utilities {
    internal abstract class RecordBase {
        // Проверка подписи
        public abstract bool Verify();

        internal SignedRecord Record;

        internal static bool IsReady;
    }
}
