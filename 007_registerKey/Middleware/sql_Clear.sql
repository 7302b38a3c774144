DELETE FROM zh_EnterCar
GO
DELETE FROM zh_OutCar
GO
DELETE FROM zh_MthCar
GO
DELETE FROM zh_PayOrder
GO
