/*
 * Round-trips an AppState through IsolatedStorageHelper under the key AppState, compares the
 * loaded copy field by field, then deletes it and expects a null read.
 */
using System;
using BmiTracker;
using Xunit;

public class StorageTests
{
    [Fact]
    public void AppStateIsSavedLoadedBackAndDeleted()
    {
        var saved = new AppState();
        saved.MeasurementSystem = AppState.MeasurementSystemType.ImperialPounds;
        saved.User.HeightInches = 70m;
        saved.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 17), 99.75m));
        saved.User.Weighings.Add(new Weighing(new DateTime(2011, 8, 20), 100m));

        IsolatedStorageHelper.SaveObject<AppState>("AppState", saved);
        var loaded = IsolatedStorageHelper.GetObject<AppState>("AppState");

        Assert.Equal(AppState.MeasurementSystemType.ImperialPounds, loaded.MeasurementSystem);
        Assert.Equal(70m, loaded.User.HeightInches);
        // 1.778 is 70 × 0.0254, checked on the loaded copy's derived value.
        Assert.Equal(1.778m, loaded.User.HeightMetres);
        Assert.Equal(2, loaded.User.Weighings.Count);
        Assert.Equal(new DateTime(2011, 8, 20), loaded.User.Weighings[1].WeighDate);
        Assert.Equal(100m, loaded.User.Weighings[1].WeightKilograms);
        // Pounds are compared with the saved copy's value, not a literal, so this check holds
        // whatever conversion factor is used.
        Assert.Equal(saved.User.Weighings[1].WeightPounds, loaded.User.Weighings[1].WeightPounds);

        IsolatedStorageHelper.DeleteObject("AppState");
        Assert.Null(IsolatedStorageHelper.GetObject<AppState>("AppState"));
    }
}
