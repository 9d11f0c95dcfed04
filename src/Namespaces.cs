// Namespaces that a using directive names and that hold nothing the code calls.
namespace TagName { }
namespace Assets.Ixleria_enemy.Util { }
