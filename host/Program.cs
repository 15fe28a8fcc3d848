namespace Xsa.Presentation.Host
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Windows;
    using System.Windows.Controls;

    using Agilent.SA.InstInterfaces;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// The start: <c>host name</c> does the host's part for one measurement. It makes the host's objects and the
    /// stand-in measurement, creates the named measurement's view model through its own constructor, and shows
    /// the view of each view model (its [View(typeof(...))]) in one window, a tab per view.
    /// </summary>
    public static class Program
    {
        /// <summary>The constructor the host calls: (measurement, parent, locator, services).</summary>
        private static readonly Type[] MeasurementConstructor =
            { typeof(IMeasurementEx), typeof(IViewModel), typeof(Locator), typeof(ServiceContext) };

        /// <summary>Shows the named measurement; with no name or one it does not know, prints the known names and gives 2.</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            var measurements = FindMeasurements();
            if (args.Length == 0 || !measurements.TryGetValue(args[0], out var type))
            {
                foreach (var known in measurements.Keys.OrderBy(k => k, StringComparer.OrdinalIgnoreCase))
                {
                    Console.WriteLine(known);
                }
                return 2;
            }
            return Show(type);
        }

        /// <summary>
        /// Makes the host's objects and the stand-in measurement, creates the measurement's view model and runs
        /// a window with a tab for the view of each view model it holds, each activated, and refreshes them while
        /// the window is shown (kept apart from Main, which needs no WPF).
        /// </summary>
        private static int Show(Type type)
        {
            var name = NameOf(type);
            var app = MakeApplication();
            var window = new Window { Title = name, Width = 1280, Height = 800 };
            var viewModel = ConstructorOf(type).Invoke(new object[] { MeasurementFor(name), null, new Locator(null, name), new ServiceContext() });

            var tabs = new TabControl();
            var models = new List<object>();
            Collect(viewModel, models);
            foreach (var model in models)
            {
                var view = MakeView(model);
                if (view == null)
                {
                    continue;
                }
                if (view is Window dialog)
                {
                    dialog.Show();
                    continue;
                }
                tabs.Items.Add(new TabItem { Header = model.GetType().Name, Content = view });
                (model as IViewModel)?.Activate();
            }
            window.Content = tabs;
            // Once the measurement is shown, the host refreshes its view models at the measurement's interval.
            window.Loaded += (sender, e) => HostRefresh.Start(((MeasurementViewModelBaseEx)viewModel).Interval, models);
            return app.Run(window);
        }

        /// <summary>The host's application, holding the framework's resources that the views look up.</summary>
        private static Application MakeApplication()
        {
            var app = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };
            app.Resources.MergedDictionaries.Add(new StandInResources());
            return app;
        }

        /// <summary>The engine's measurement that the host hands the named screen, of the engine class the screen takes it for.</summary>
        private static IMeasurementEx MeasurementFor(string name) => StandInMeasurement.For(name);

        /// <summary>
        /// The view a view model names ([View]), made and given the view model, and joined to it as the framework does
        /// when it shows a view: the view model holds its view. Null where the view model names none.
        /// </summary>
        private static object MakeView(object model)
        {
            var viewType = ViewOf(model.GetType());
            if (viewType == null)
            {
                return null;
            }
            var view = Activator.CreateInstance(viewType, true);
            viewType.GetProperty("DataContext")?.SetValue(view, model);
            if (model is Screen screen)
            {
                screen.View = view as FrameworkElement;
            }
            return view;
        }

        /// <summary>
        /// The shared bases of a measurement's standards that are not measurements themselves: each is the base of its
        /// standards' screens (each standard sets its own view data before the base builds its results and panels), and
        /// built as itself it gets no view data of its own with the parts its panels read (CHP, SEM, spurious, monitor
        /// spectrum and EVM set none; OBW and CCDF only their standards' shared base view data, which holds no
        /// measurement setup, frequency or amplitude part).
        /// </summary>
        private static readonly HashSet<string> SharedBases = new HashSet<string>
        {
            "Xsa.Presentation.Chp.ChpViewModel",
            "Xsa.Presentation.Obw.ObwViewModel",
            "Xsa.Presentation.Sem.SemViewModel",
            "Xsa.Presentation.SpuriousEmission.SpurViewModel",
            "Xsa.Presentation.Ccdf.CcdfViewModel",
            "Xsa.Presentation.MonitorSpectrum.MonitorSpectrumViewModel",
            "Xsa.Presentation.Evm.EvmViewModel",
        };

        /// <summary>
        /// The table of measurements: each non-abstract class of the project that derives from
        /// MeasurementViewModelBaseEx and has the host's constructor, by its name less "ViewModel", but the shared
        /// bases.
        /// </summary>
        private static Dictionary<string, Type> FindMeasurements()
        {
            Type[] types;
            try
            {
                types = typeof(MeasurementViewModelBaseEx).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types
                .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && t.IsSubclassOf(typeof(MeasurementViewModelBaseEx)))
                .Where(t => ConstructorOf(t) != null && !SharedBases.Contains(t.FullName))
                .GroupBy(NameOf, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
        }

        private static ConstructorInfo ConstructorOf(Type type) =>
            type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, MeasurementConstructor, null);

        private static string NameOf(Type type) =>
            type.Name.EndsWith("ViewModel", StringComparison.Ordinal) ? type.Name.Substring(0, type.Name.Length - "ViewModel".Length) : type.Name;

        /// <summary>
        /// Adds a view model and, once each, what it holds: its ChildViewModels, a measurement's ResultViews and a
        /// result set's Results.
        /// </summary>
        private static void Collect(object model, List<object> found)
        {
            if (model == null || found.Any(m => ReferenceEquals(m, model)))
            {
                return;
            }
            found.Add(model);
            var children = new List<object>();
            if (model is IViewModel node && node.ChildViewModels != null)
            {
                children.AddRange(node.ChildViewModels);
            }
            if (model is MeasurementViewModelBaseEx measurement && measurement.ResultViews != null)
            {
                children.AddRange(measurement.ResultViews);
            }
            if (model is ResultSetViewModel resultSet && resultSet.Results is IEnumerable results)
            {
                children.AddRange(results.Cast<object>());
            }
            foreach (var child in children)
            {
                Collect(child, found);
            }
        }

        /// <summary>
        /// The view type a view model names: the one its class gives in an override of the framework's ViewType (as the
        /// framework asks the view model; read here from the class alone, the getter run on an instance not yet made), else
        /// the one in [View(typeof(X))] (on itself or, failing that, a base class); the type is read from the attribute's
        /// constructor argument, the attribute matched by its type name.
        /// </summary>
        private static Type ViewOf(Type modelType)
        {
            for (var type = modelType; type != null; type = type.BaseType)
            {
                var getter = type.GetProperty("ViewType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)?.GetMethod;
                if (getter != null && getter.GetBaseDefinition() != getter && !modelType.IsAbstract && !modelType.ContainsGenericParameters)
                {
                    if (getter.Invoke(FormatterServices.GetUninitializedObject(modelType), null) is Type named)
                    {
                        return named;
                    }
                    break;
                }
            }
            for (var type = modelType; type != null; type = type.BaseType)
            {
                var view = CustomAttributeData.GetCustomAttributes(type)
                    .Where(a => a.AttributeType.Name == "ViewAttribute" && a.ConstructorArguments.Count == 1)
                    .Select(a => a.ConstructorArguments[0].Value as Type)
                    .FirstOrDefault(t => t != null);
                if (view != null)
                {
                    return view;
                }
            }
            return null;
        }
    }
}
