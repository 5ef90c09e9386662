using System.Windows;

namespace TalteLor;

public partial class App : Application
{
}
