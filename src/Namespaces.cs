// Namespaces the game names in a using and takes nothing from: OtherGamesAdView and
// OtherGamesPanelController name Statistics, EPopupAdvertisment names Engine.Event_System.UI_Events.
namespace Statistics
{
}

namespace Engine.Event_System.UI_Events
{
}
