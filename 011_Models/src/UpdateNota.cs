/*
 * Declares two enums: actions that can be applied to an order, and store states.
 */
namespace PelriRa
{
    public enum IFoodActions
    {
        confirm,
        dispatch,
        readyToPickup,
        acceptCancellation,
        denyCancellation,
        requestDriver
    }

    public enum StatusLoja
    {
        CLOSED,
        PAUSED,
        OPENED,
        WARNING,
        ERROR
    }
}
