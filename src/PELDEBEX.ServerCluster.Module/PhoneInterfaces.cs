/*
 * Declares empty interfaces that tie the generic object, entity, history and message contracts to
 * the phone types, so each type has its own contract to depend on and inject without adding
 * members. Services such as PhoneService and PhoneCaptureService take some of them in their
 * constructors.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Stores the addition of each call; PhoneService saves it under the same id as its call, so a
    /// Get with a call id finds it.
    /// </summary>
    public interface IPhoneAdditionDao : IObjectDao<PhoneAddition>
    {
    }

    public interface IPhoneAdditionHistoryDao : IObjectHistoryDao<PhoneAdditionHistory>
    {
    }

    public interface IPhoneAdditionHistoryService : IObjectHistoryService<PhoneAdditionHistory>
    {
    }

    public interface IPhoneCaptureConfigurationDao : IObjectDao<PhoneCaptureConfiguration>
    {
    }

    public interface IPhoneCaptureConfigurationHistoryDao : IObjectHistoryDao<PhoneCaptureConfigurationHistory>
    {
    }

    public interface IPhoneCaptureConfigurationHistoryService : IObjectHistoryService<PhoneCaptureConfigurationHistory>
    {
    }

    /// <summary>
    /// Records which calls from the phone system were already taken in; PhoneCaptureService is
    /// built on it.
    /// </summary>
    public interface IPhoneCaptureDao : IObjectDao<PhoneCapture>
    {
    }

    public interface IPhoneCaptureHistoryDao : IObjectHistoryDao<PhoneCaptureHistory>
    {
    }

    public interface IPhoneCaptureHistoryService : IObjectHistoryService<PhoneCaptureHistory>
    {
    }

    /// <summary>
    /// Unlike the other DAOs here, this one extends IEntityDao rather than IObjectDao; PhoneService
    /// passes it to its EntityService base as the store for calls.
    /// </summary>
    public interface IPhoneDao : IEntityDao<Phone>
    {
    }

    public interface IPhoneHistoryDao : IObjectHistoryDao<PhoneHistory>
    {
    }

    public interface IPhoneHistoryService : IObjectHistoryService<PhoneHistory>
    {
    }

    /// <summary>
    /// Pairs the call entity with PhoneListView, the same list row that PhoneService projects calls
    /// into.
    /// </summary>
    public interface IPhoneMessageService : IEntityMessageService<Phone, PhoneListView>
    {
    }

    /// <summary>
    /// Backs PhoneRecordingCaptureService, which keeps the ids of recordings already taken in.
    /// </summary>
    public interface IPhoneRecordingCaptureDao : IObjectDao<PhoneRecordingCapture>
    {
    }

    public interface IPhoneRecordingCaptureHistoryDao : IObjectHistoryDao<PhoneRecordingCaptureHistory>
    {
    }

    public interface IPhoneRecordingCaptureHistoryService : IObjectHistoryService<PhoneRecordingCaptureHistory>
    {
    }

    public interface IPhoneStageDao : IObjectDao<PhoneStage>
    {
    }

    public interface IPhoneStageHistoryDao : IObjectHistoryDao<PhoneStageHistory>
    {
    }

    public interface IPhoneStageHistoryService : IObjectHistoryService<PhoneStageHistory>
    {
    }

    public interface IPhoneToCalendarHistoryService : IObjectHistoryService<PhoneToCalendarHistory>
    {
    }

    public interface IPhoneToCompanyHistoryService : IObjectHistoryService<PhoneToCompanyHistory>
    {
    }

    public interface IPhoneToContactHistoryService : IObjectHistoryService<PhoneToContactHistory>
    {
    }

    public interface IPhoneToEmailHistoryService : IObjectHistoryService<PhoneToEmailHistory>
    {
    }

    public interface IPhoneToInvoiceHistoryService : IObjectHistoryService<PhoneToInvoiceHistory>
    {
    }

    public interface IPhoneToProjectHistoryService : IObjectHistoryService<PhoneToProjectHistory>
    {
    }

    public interface IPhoneVoicemailCaptureHistoryService : IObjectHistoryService<PhoneVoicemailCaptureHistory>
    {
    }
}
