// Namespaces that the game's files import and that hold nothing.
namespace Engine.Components.Minigame { }
namespace Engine.Event_System.UI_Events { }
namespace Engine.GameLogic { }
namespace Engine.Location.Tasks { }
namespace Data.Passangers.Cook { }
namespace Data.Passangers.Trash { }
namespace Data.Passangers.Worker { }
namespace Statistics { }
namespace TeltetecCommon { }
namespace Data.PopupDatas { }
namespace Engine.Dialog { }
namespace Engine.Popup { }
namespace Engine.UI { }
namespace Tutorials { }
namespace Data.Content.Location { }
