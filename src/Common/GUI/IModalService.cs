/*
 * Opens modals from a params object or from a header and content pair, and closes either the last
 * modal or all of them.
 */
namespace Zalvevex.Common.GUI
{
    public interface IModalService
    {
        void ShowModal(ModalWindowParams modalWindowParams);

        void ShowModal(string header, string content);

        void CloseAllModals();

        void CloseLastModal();
    }
}
