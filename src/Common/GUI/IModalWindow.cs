/*
 * A single modal window that opens with a settings object and can then be closed.
 */
namespace Zalvevex.Common.GUI
{
    public interface IModalWindow
    {
        void Open(ModalWindowParams settings);

        void Close();
    }
}
