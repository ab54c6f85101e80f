/*
 * Gives names to integer result codes so calling code can compare and switch on them instead of on
 * raw numbers. The enum has no behaviour of its own: a value arrives as an int, is cast to this
 * type and is then read by name. Values are explicit and fall into three separate bands, 0 to 18,
 * 200 to 292 and 300 to 391, with unassigned gaps inside and between them. The two upper bands
 * each open with a success member (200, 300), and a stopped member follows after a gap (221, 311).
 * No FlagsAttribute is applied and the values are not powers of two, so each code stands alone:
 * OR-ing OK (1) with CommunicationError (2) gives 3, which reads back as Stop.
 */
namespace Interop.DeviceIOImp {

    /// <summary>
    /// The underlying type is int by default, and a cast from any int succeeds even when no member
    /// has that value. For example, 19 and 253 both sit in gaps, and either yields an unnamed value
    /// whose ToString() is just the digits and for which Enum.IsDefined returns false, so a switch
    /// over these members needs a default branch. The value 0 is named Undefined, and it is also
    /// what default(T), an unset field or a fresh array element holds. Each summary's Ordinal
    /// equals the member's value, not its place in the list: ReceiveSuccess comes right after
    /// OKConvertToBW (18) yet is 200.
    /// </summary>
    public enum __MIDL___MIDL_itf_DeviceIOImp_0223_0010 {
        
        /// <summary>Ordinal=0</summary>
        ObmeLia_FaxResultUndefined = 0,
        
        /// <summary>Ordinal=1</summary>
        ObmeLia_FaxResultOK = 1,
        
        /// <summary>Ordinal=2</summary>
        ObmeLia_FaxResultCommunicationError = 2,
        
        /// <summary>Ordinal=3</summary>
        ObmeLia_FaxResultStop = 3,
        
        /// <summary>Ordinal=4</summary>
        ObmeLia_FaxResultBusy = 4,
        
        /// <summary>Ordinal=5</summary>
        ObmeLia_FaxResultNoAnswer = 5,
        
        /// <summary>Ordinal=6</summary>
        ObmeLia_FaxResultNoDialTone = 6,
        
        /// <summary>Ordinal=7</summary>
        ObmeLia_FaxResultNoDocument = 7,
        
        /// <summary>Ordinal=8</summary>
        ObmeLia_FaxResultDocumentJam = 8,
        
        /// <summary>Ordinal=9</summary>
        ObmeLia_FaxResultDoorOpen = 9,
        
        /// <summary>Ordinal=10</summary>
        ObmeLia_FaxResultPowerFail = 10,
        
        /// <summary>Ordinal=11</summary>
        ObmeLia_FaxResultBlackListed = 11,
        
        /// <summary>Ordinal=12</summary>
        ObmeLia_FaxResultDocumentStorageFull = 12,
        
        /// <summary>Ordinal=13</summary>
        ObmeLia_FaxResultOutOfMemory = 13,
        
        /// <summary>Ordinal=14</summary>
        ObmeLia_FaxResultPhoneLineUnavailable = 14,
        
        /// <summary>Ordinal=15</summary>
        ObmeLia_FaxResultFaxDisconnected = 15,
        
        /// <summary>Ordinal=16</summary>
        ObmeLia_FaxResultPCDisconnect = 16,
        
        /// <summary>Ordinal=17</summary>
        ObmeLia_FaxResultRemoteNotColor = 17,
        
        /// <summary>Ordinal=18</summary>
        ObmeLia_FaxResultOKConvertToBW = 18,
        
        /// <summary>Ordinal=200</summary>
        ObmeLia_FaxResultReceiveSuccess = 200,
        
        /// <summary>Ordinal=221</summary>
        ObmeLia_FaxResultReceiveStopped = 221,
        
        /// <summary>Ordinal=222</summary>
        ObmeLia_FaxResultFailNoCallerR = 222,
        
        /// <summary>Ordinal=223</summary>
        ObmeLia_FaxResultFailErroredBlockIX = 223,
        
        /// <summary>Ordinal=224</summary>
        ObmeLia_FaxResultFailPageQualityIII = 224,
        
        /// <summary>Ordinal=225</summary>
        ObmeLia_FaxResultFailIncompatibleRDiagDisabledFA = 225,
        
        /// <summary>Ordinal=226</summary>
        ObmeLia_FaxResultFailIncompatibleRDiagVersionsFA = 226,
        
        /// <summary>Ordinal=227</summary>
        ObmeLia_FaxResultFailIncompatibleModulationFA = 227,
        
        /// <summary>Ordinal=228</summary>
        ObmeLia_FaxResultFailIncompatiblePollingDisabledFA = 228,
        
        /// <summary>Ordinal=229</summary>
        ObmeLia_FaxResultFailIncompatiblePasswordFA = 229,
        
        /// <summary>Ordinal=230</summary>
        ObmeLia_FaxResultFailIncompatibleECMRequiredFA = 230,
        
        /// <summary>Ordinal=231</summary>
        ObmeLia_FaxResultFailIncompatibleReceiveDisabledFA = 231,
        
        /// <summary>Ordinal=232</summary>
        ObmeLia_FaxResultFailNoFrameReceivedF = 232,
        
        /// <summary>Ordinal=233</summary>
        ObmeLia_FaxResultFailNoFrameReceivedRA = 233,
        
        /// <summary>Ordinal=234</summary>
        ObmeLia_FaxResultFailNoFrameReceivedRB = 234,
        
        /// <summary>Ordinal=235</summary>
        ObmeLia_FaxResultFailNoFrameReceivedVIIIA = 235,
        
        /// <summary>Ordinal=236</summary>
        ObmeLia_FaxResultFailNoFrameReceivedIXA = 236,
        
        /// <summary>Ordinal=237</summary>
        ObmeLia_FaxResultFailNoFrameReceivedFBZT = 237,
        
        /// <summary>Ordinal=238</summary>
        ObmeLia_FaxResultFailUnexpectedFrameIII = 238,
        
        /// <summary>Ordinal=239</summary>
        ObmeLia_FaxResultFailUnexpectedFrameVIIIA = 239,
        
        /// <summary>Ordinal=240</summary>
        ObmeLia_FaxResultFailUnexpectedFrameIXA = 240,
        
        /// <summary>Ordinal=241</summary>
        ObmeLia_FaxResultFailUnexpectedFrameX = 241,
        
        /// <summary>Ordinal=242</summary>
        ObmeLia_FaxResultFailDISAfterDISFA = 242,
        
        /// <summary>Ordinal=243</summary>
        ObmeLia_FaxResultFailPrematureDCNR = 243,
        
        /// <summary>Ordinal=244</summary>
        ObmeLia_FaxResultFailPrematureDCNFA = 244,
        
        /// <summary>Ordinal=245</summary>
        ObmeLia_FaxResultFailPrematureDCNVIIIA = 245,
        
        /// <summary>Ordinal=246</summary>
        ObmeLia_FaxResultFailPrematureDCNIXA = 246,
        
        /// <summary>Ordinal=247</summary>
        ObmeLia_FaxResultFailFatalResponseR = 247,
        
        /// <summary>Ordinal=248</summary>
        ObmeLia_FaxResultFailFatalResponseFA = 248,
        
        /// <summary>Ordinal=249</summary>
        ObmeLia_FaxResultFailFatalResponseVIIIA = 249,
        
        /// <summary>Ordinal=250</summary>
        ObmeLia_FaxResultFailFatalResponseIXA = 250,
        
        /// <summary>Ordinal=251</summary>
        ObmeLia_FaxResultFailFatalResponseIX = 251,
        
        /// <summary>Ordinal=252</summary>
        ObmeLia_FaxResultFailFallbackFA = 252,
        
        /// <summary>Ordinal=281</summary>
        ObmeLia_FaxResultNoEOLTimeout = 281,
        
        /// <summary>Ordinal=282</summary>
        ObmeLia_FaxResultNoFrameTimeout = 282,
        
        /// <summary>Ordinal=283</summary>
        ObmeLia_FaxResultLineDrop = 283,
        
        /// <summary>Ordinal=284</summary>
        ObmeLia_FaxResultNoEOLTimeoutAfterData = 284,
        
        /// <summary>Ordinal=285</summary>
        ObmeLia_FaxResultNoFrameTimeoutAfterData = 285,
        
        /// <summary>Ordinal=286</summary>
        ObmeLia_FaxResultBadBlockCount = 286,
        
        /// <summary>Ordinal=290</summary>
        ObmeLia_FaxResultFailECMNonECMChange = 290,
        
        /// <summary>Ordinal=291</summary>
        ObmeLia_FaxResultFailFileOpenWrite = 291,
        
        /// <summary>Ordinal=292</summary>
        ObmeLia_FaxResultFailNonJpegToJpeg = 292,
        
        /// <summary>Ordinal=300</summary>
        ObmeLia_FaxResultTransmitSuccess = 300,
        
        /// <summary>Ordinal=311</summary>
        ObmeLia_FaxResultTransmitStopped = 311,
        
        /// <summary>Ordinal=312</summary>
        ObmeLia_FaxResultFailNoAnswerT = 312,
        
        /// <summary>Ordinal=313</summary>
        ObmeLia_FaxResultFailBusyDetectedT = 313,
        
        /// <summary>Ordinal=314</summary>
        ObmeLia_FaxResultFailIncompatibleRDiagDisabledA = 314,
        
        /// <summary>Ordinal=315</summary>
        ObmeLia_FaxResultFailIncompatibleRDiagVersionsA = 315,
        
        /// <summary>Ordinal=316</summary>
        ObmeLia_FaxResultFailIncompatibleReceiveDisabledA = 316,
        
        /// <summary>Ordinal=317</summary>
        ObmeLia_FaxResultFailIncompatibleModulationA = 317,
        
        /// <summary>Ordinal=318</summary>
        ObmeLia_FaxResultFailIncompatiblePageWidthA = 318,
        
        /// <summary>Ordinal=319</summary>
        ObmeLia_FaxResultFailIncompatibleBFTDisabledA = 319,
        
        /// <summary>Ordinal=320</summary>
        ObmeLia_FaxResultFailIncompatiblePollingDisabledA = 320,
        
        /// <summary>Ordinal=321</summary>
        ObmeLia_FaxResultFailThirdDISOrDTCD = 321,
        
        /// <summary>Ordinal=322</summary>
        ObmeLia_FaxResultFailFallbackD = 322,
        
        /// <summary>Ordinal=323</summary>
        ObmeLia_FaxResultFailFallbackIIB = 323,
        
        /// <summary>Ordinal=324</summary>
        ObmeLia_FaxResultFailFallbackIIC = 324,
        
        /// <summary>Ordinal=325</summary>
        ObmeLia_FaxResultFailErroredBlockVA = 325,
        
        /// <summary>Ordinal=326</summary>
        ObmeLia_FaxResultFailErroredBlockVB = 326,
        
        /// <summary>Ordinal=327</summary>
        ObmeLia_FaxResultFailErroredBlockVC = 327,
        
        /// <summary>Ordinal=328</summary>
        ObmeLia_FaxResultFailErroredBlockVD = 328,
        
        /// <summary>Ordinal=329</summary>
        ObmeLia_FaxResultFailPageQualityIIA = 329,
        
        /// <summary>Ordinal=330</summary>
        ObmeLia_FaxResultFailPageQualityIIB = 330,
        
        /// <summary>Ordinal=331</summary>
        ObmeLia_FaxResultFailPageQualityIIC = 331,
        
        /// <summary>Ordinal=332</summary>
        ObmeLia_FaxResultFailUnexpectedFrameT = 332,
        
        /// <summary>Ordinal=333</summary>
        ObmeLia_FaxResultFailUnexpectedFrameTA = 333,
        
        /// <summary>Ordinal=334</summary>
        ObmeLia_FaxResultFailUnexpectedFrameD = 334,
        
        /// <summary>Ordinal=335</summary>
        ObmeLia_FaxResultFailUnexpectedFrameIIA = 335,
        
        /// <summary>Ordinal=336</summary>
        ObmeLia_FaxResultFailUnexpectedFrameIIB = 336,
        
        /// <summary>Ordinal=337</summary>
        ObmeLia_FaxResultFailUnexpectedFrameIIC = 337,
        
        /// <summary>Ordinal=338</summary>
        ObmeLia_FaxResultFailUnexpectedFrameVA = 338,
        
        /// <summary>Ordinal=339</summary>
        ObmeLia_FaxResultFailUnexpectedFrameVB = 339,
        
        /// <summary>Ordinal=340</summary>
        ObmeLia_FaxResultFailUnexpectedFrameVC = 340,
        
        /// <summary>Ordinal=341</summary>
        ObmeLia_FaxResultFailUnexpectedFrameVD = 341,
        
        /// <summary>Ordinal=342</summary>
        ObmeLia_FaxResultFailUnexpectedFrameVI = 342,
        
        /// <summary>Ordinal=343</summary>
        ObmeLia_FaxResultFailUnexpectedFrameEABZT = 343,
        
        /// <summary>Ordinal=344</summary>
        ObmeLia_FaxResultFailNoFrameReceivedD = 344,
        
        /// <summary>Ordinal=345</summary>
        ObmeLia_FaxResultFailNoFrameReceivedIIA = 345,
        
        /// <summary>Ordinal=346</summary>
        ObmeLia_FaxResultFailNoFrameReceivedIIB = 346,
        
        /// <summary>Ordinal=347</summary>
        ObmeLia_FaxResultFailNoFrameReceivedIIC = 347,
        
        /// <summary>Ordinal=348</summary>
        ObmeLia_FaxResultFailNoFrameReceivedTA = 348,
        
        /// <summary>Ordinal=349</summary>
        ObmeLia_FaxResultFailNoFrameReceivedVA = 349,
        
        /// <summary>Ordinal=350</summary>
        ObmeLia_FaxResultFailNoFrameReceivedVB = 350,
        
        /// <summary>Ordinal=351</summary>
        ObmeLia_FaxResultFailNoFrameReceivedVC = 351,
        
        /// <summary>Ordinal=352</summary>
        ObmeLia_FaxResultFailNoFrameReceivedVD = 352,
        
        /// <summary>Ordinal=353</summary>
        ObmeLia_FaxResultFailNoFrameReceivedVI = 353,
        
        /// <summary>Ordinal=354</summary>
        ObmeLia_FaxResultFailNoFrameReceivedEABZT = 354,
        
        /// <summary>Ordinal=355</summary>
        ObmeLia_FaxResultFailNoFrameReceivedEBBZT = 355,
        
        /// <summary>Ordinal=356</summary>
        ObmeLia_FaxResultFailPrematureDCNT = 356,
        
        /// <summary>Ordinal=357</summary>
        ObmeLia_FaxResultFailPrematureDCNTA = 357,
        
        /// <summary>Ordinal=358</summary>
        ObmeLia_FaxResultFailPrematureDCND = 358,
        
        /// <summary>Ordinal=359</summary>
        ObmeLia_FaxResultFailPrematureDCNIIA = 359,
        
        /// <summary>Ordinal=360</summary>
        ObmeLia_FaxResultFailPrematureDCNIIB = 360,
        
        /// <summary>Ordinal=361</summary>
        ObmeLia_FaxResultFailPrematureDCNIIC = 361,
        
        /// <summary>Ordinal=362</summary>
        ObmeLia_FaxResultFailPrematureDCNVA = 362,
        
        /// <summary>Ordinal=363</summary>
        ObmeLia_FaxResultFailPrematureDCNVB = 363,
        
        /// <summary>Ordinal=364</summary>
        ObmeLia_FaxResultFailPrematureDCNVC = 364,
        
        /// <summary>Ordinal=365</summary>
        ObmeLia_FaxResultFailPrematureDCNVD = 365,
        
        /// <summary>Ordinal=366</summary>
        ObmeLia_FaxResultFailPrematureDCNVI = 366,
        
        /// <summary>Ordinal=367</summary>
        ObmeLia_FaxResultFailFatalResponseT = 367,
        
        /// <summary>Ordinal=368</summary>
        ObmeLia_FaxResultFailFatalResponseTA = 368,
        
        /// <summary>Ordinal=369</summary>
        ObmeLia_FaxResultFailFatalResponseD = 369,
        
        /// <summary>Ordinal=370</summary>
        ObmeLia_FaxResultFailFatalResponseIIA = 370,
        
        /// <summary>Ordinal=371</summary>
        ObmeLia_FaxResultFailFatalResponseIIB = 371,
        
        /// <summary>Ordinal=372</summary>
        ObmeLia_FaxResultFailFatalResponseIIC = 372,
        
        /// <summary>Ordinal=373</summary>
        ObmeLia_FaxResultFailFatalResponseVA = 373,
        
        /// <summary>Ordinal=374</summary>
        ObmeLia_FaxResultFailFatalResponseVB = 374,
        
        /// <summary>Ordinal=375</summary>
        ObmeLia_FaxResultFailFatalResponseVC = 375,
        
        /// <summary>Ordinal=376</summary>
        ObmeLia_FaxResultFailFatalResponseVD = 376,
        
        /// <summary>Ordinal=377</summary>
        ObmeLia_FaxResultFailFatalResponseVI = 377,
        
        /// <summary>Ordinal=378</summary>
        ObmeLia_FaxResultFailFatalResponseEABZT = 378,
        
        /// <summary>Ordinal=379</summary>
        ObmeLia_FaxResultFailFatalResponseEBBZT = 379,
        
        /// <summary>Ordinal=380</summary>
        ObmeLia_FaxResultFailUnexpectedResponseToCTC = 380,
        
        /// <summary>Ordinal=381</summary>
        ObmeLia_FaxResultFailNoResponseToCTC = 381,
        
        /// <summary>Ordinal=382</summary>
        ObmeLia_FaxResultFailReceiverNotReady = 382,
        
        /// <summary>Ordinal=383</summary>
        ObmeLia_FaxResultFailNoResponseToRR = 383,
        
        /// <summary>Ordinal=384</summary>
        ObmeLia_FaxResultFailNonJpegRemote = 384,
        
        /// <summary>Ordinal=385</summary>
        ObmeLia_FaxResultFailNonColorRemote = 385,
        
        /// <summary>Ordinal=390</summary>
        ObmeLia_FaxResultSendECMBlockTimeout = 390,
        
        /// <summary>Ordinal=391</summary>
        ObmeLia_FaxResultSendNonECMPageTimeout = 391,
    }
}
